/*
 * Sets up the "Settings" plug-in for the QIAcubeHT instrument, with its dependency registrations
 * kept in a child container of the injected Unity container. The constructor only stores the
 * container and fills in the plug-in identity: its key, its assembly and the environments it is
 * offered in. Initialize must run after construction: it creates ChildContainer, registers the
 * view/view-model pairs and settings services into it, and only then hands the plug-in to the
 * plug-in manager.
 */
namespace DraviTec.QCHTCorePlugins.Settings
{
    using System.Reflection;
    using System.ServiceModel;
    using CoreApp.Infrastructure;
    using CoreApp.Infrastructure.Interfaces;
    using CoreApp.ObjectModel.Plugin;
    using Unity;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using Ralsatra.Theme;
    using Dialogs.Steps;
    using Dialogs.Steps.Advanced;
    using Dialogs.Steps.GlobalSetting;
    using Services;

    /// <summary>
    /// Contains the run settings module information and implementation.
    /// </summary>
    public class QCHTSettingsModule : CoreApp.Infrastructure.PluginBase
    {
        private const string PluginName = "Settings";
        /// <summary>
        /// The parent container from the constructor; Initialize derives ChildContainer from it and
        /// resolves the plug-in manager from it.
        /// </summary>
        private readonly IUnityContainer unityContainer;

        /// <summary>
        /// Initializes a new instance of the <see cref="QCHTSettingsModule" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public QCHTSettingsModule(IUnityContainer container)
        {
            unityContainer = container;

            PluginKey = new DraviTec.QCHTCorePlugins.ObjectModel.Settings.QCHTCorePluginKey
            {
                Name = PluginName,
                Instrument = CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT,
                PublicToken = "3e82c9dfe3fb9b29",
            };

            // GetType() returns the runtime type, so a derived module would report its own
            // assembly.
            PluginAssembly = Assembly.GetAssembly(GetType());

            AvailableInEnvironments.Add("HIMKDMNDBJPFNNBOMFNDEJICLAPACOAKNIE");
            // The main region looks for the settings plug-in in the configuration environment.
            AvailableInEnvironments.Add("Config");
        }

        public override void Initialize()
        {
            // ChildContainer must exist before the helper calls below, since every registration in
            // this method writes into it rather than into the parent container.
            ChildContainer = unityContainer.CreateChildContainer();
            RegisterAdvancedView();
            RegisterGlobalSettingView();
            RegisterSettingsWizardView();
	        ChildContainer.RegisterType<ISettingsService, SettingsService>();
			// ISettingsService and ISettingsPersistenceService both map to SettingsService; with
			// no lifetime manager given, Unity's default transient lifetime gives each resolve its
			// own instance.
			ChildContainer.RegisterType<ISettingsPersistenceService, SettingsService>();
			ChildContainer.RegisterType<IAdvancedSettingsService, AdvancedSettingsService>();
            // Adding the plug-in last means all of its types are already registered when the
            // manager receives it.
            unityContainer.Resolve<IPluginManager>().AddPlugin(this);
        }

        public override string Name
        {
            get
            {
                // Returns the same constant used as the plug-in key's Name.
                return PluginName;
            }
        }

        private void RegisterAdvancedView()
        {
            ChildContainer.RegisterType<IAdvancedView, AdvancedView>();
            ChildContainer.RegisterType<IAdvancedViewModel, AdvancedViewModel>();
            ChildContainer.InjectAssociatedViewType<AdvancedViewModel, AdvancedView>();
        }

        private void RegisterGlobalSettingView()
        {
            ChildContainer.RegisterType<IGlobalSettingView, GlobalSettingView>();
            ChildContainer.RegisterType<IGlobalSettingViewModel, GlobalSettingViewModel>();
            ChildContainer.InjectAssociatedViewType<GlobalSettingViewModel, GlobalSettingView>();
        }

        private void RegisterSettingsWizardView()
        {
            ChildContainer.RegisterType<ISettingsWizardViewModel, SettingsWizardViewModel>();
            ChildContainer.RegisterType<ISettingsWizardView, SettingsWizardView>();
            // SettingsWizardViewModel also serves IPluginViewModel; under the default transient
            // lifetime this yields a separate instance from one resolved via
            // ISettingsWizardViewModel.
            ChildContainer.RegisterType<IPluginViewModel, SettingsWizardViewModel>();
            ChildContainer.InjectAssociatedViewType<SettingsWizardViewModel, SettingsWizardView>();
        }
    }
}
