namespace DraviTec.CoreApp.Configuration.Dialogs.Settings
{
    using System.Configuration;
    using System.Linq;
    using Unity;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.Plugin;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Resources = DraviTec.CoreApp.Configuration.Resources;

    /// <summary>
    /// The settings tab of the configuration environment. It shows the view model of the
    /// settings plug-in of the configured instrument, prepared, activated and deactivated with
    /// the tab, as the calibration tab does with the calibration plug-in.
    /// </summary>
    public class SettingsViewModel : ViewModelBase, ISettingsViewModel
    {
        /// <summary>
        /// The name the settings plug-in registers under.
        /// </summary>
        private const string SettingsPluginName = "Settings";

        private IViewModel _pluginViewModel;

        public SettingsViewModel(IUnityContainer container)
            : base(container)
        {
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();

            var pluginManager = Container.Resolve<IPluginManager>();
            var selectedPlugin = pluginManager.CorePlugins
                .Where(c => c.Name == SettingsPluginName
                            && c.PluginKey.Instrument.ToString().Equals(ConfigurationManager.AppSettings[CoreConstants.AppSettingsKeys.INSTRUMENT]))
                .FirstOrDefault();

            // Without a settings plug-in for the instrument the tab stays empty.
            if (selectedPlugin != null)
            {
                _pluginViewModel = pluginManager.Resolve<IPluginViewModel>(selectedPlugin.PluginKey as CorePluginKey);
                _pluginViewModel.Prepare(ScopedRegionManager, CoreConstants.Environment.CONFIGURATION);
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.System, new RalsatraMessage(Resources.LogMessages.MessageKeys.Configuration_OnActivate_Called_log, DisplayName));

            if (_pluginViewModel != null)
            {
                _pluginViewModel.Activate();
            }
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.System, new RalsatraMessage(Resources.LogMessages.MessageKeys.Configuration_OnDeactivate_Called_log, DisplayName));

            if (_pluginViewModel != null)
            {
                _pluginViewModel.Deactivate();
            }
        }
    }
}
