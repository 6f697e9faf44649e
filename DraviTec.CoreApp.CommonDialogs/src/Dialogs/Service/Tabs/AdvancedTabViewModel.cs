/*
 * Presents the service dialog's advanced tab by hosting a wizard view model that is loaded from a
 * core plugin, and passes its own lifecycle on to that view model. Whether the user may open the
 * tab is held in UserCanActivate. That flag is recomputed from the global instrument state when
 * the tab is prepared or activated, and again whenever instrument-status, exclusive-display or
 * core-engine-status events arrive. The hosted view model is created on the first view load and
 * reused afterwards; it receives Activate, Deactivate and Release only while its own Can flags
 * allow them.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    using System.Configuration;
    using System.Linq;

    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution;

    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.ServiceControllers;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.ObjectModel.Plugin;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// ViewModel for service advanced tab.
    /// </summary>
    public class AdvancedTabViewModel : ViewModelBase, IAdvancedTabViewModel
    {
        #region Local Variables
        /// <summary>
        /// Hold reference for Advanced viewmodel.
        /// </summary>
        private IViewModel advancedTabViewModel;

        /// <summary>
        /// Holds the local event aggregator.
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Holds reference for global variable service.
        /// </summary>
        private IGlobalVariableService globalVariableService;
        #endregion //Local Varible

        /// <summary>
        /// Initializes a new instance of the AdvancedTabViewModel class
        /// </summary>
        public AdvancedTabViewModel(IUnityContainer container, IEventAggregator eventAggregator, IGlobalVariableService globalVariableService)
            : base(container)
        {
            this.CreateLocalCommands();
            this.DisplayName = ServiceControllerResources.AdvancedTab;
            this.globalVariableService = globalVariableService;
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Prepare event aggregator
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            // The handlers are subscribed during preparation rather than in the constructor, and
            // OnRelease unsubscribes the exclusive-display handler.
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(OnExclusiveDisplayEvent);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(OnInstrumnetStateChange);
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(CheckInstrumentState);
            // Only Running and Unloading block the tab here; every other state enables it,
            // including Ejected, which the instrument-status handler treats as blocking.
            if (globalVariableService.InstrumentState == InstrumentState.Running || globalVariableService.InstrumentState == InstrumentState.Unloading)
            {
                this.UserCanActivate = false;
            }
            else
            {
                this.UserCanActivate = true;
            }
        }

        /// <summary>
        /// On Activate
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Repeats the preparation check so the flag reflects the instrument state at the
            // moment of activation, not only at the moment the tab was prepared.
            if (globalVariableService.InstrumentState == InstrumentState.Running || globalVariableService.InstrumentState == InstrumentState.Unloading)
            {
                this.UserCanActivate = false;
            }
            else
            {
                this.UserCanActivate = true;
            }
        }

        /// <summary>
        /// OnViewLoaded
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            // Only the first load builds the hosted view model; later loads go straight to
            // activation.
            if (this.advancedTabViewModel == null)
            {
                var pluginManager = this.Container.Resolve<IPluginManager>();

                // Takes the first core plugin that lists the environment named by the env app
                // setting and whose instrument, as text, equals that same setting, and uses its
                // key as a CorePluginKey.
                var key = pluginManager.CorePlugins.Where(c => c.AvailableInEnvironments.Any(d => d == ConfigurationManager.AppSettings[@"env"]) 
                    && c.PluginKey.Instrument.ToString().Equals(ConfigurationManager.AppSettings[@"env"])).FirstOrDefault().PluginKey as CorePluginKey;

                // The plugin manager resolves the wizard view model for that key. It is then
                // prepared against this tab's scoped region manager under the advanced view id, so
                // its view is placed inside the tab.
                this.advancedTabViewModel = this.Container.Resolve<IPluginManager>().Resolve<IAdvancedWizardViewModel>(key);
                this.advancedTabViewModel.Prepare(this.ScopedRegionManager, AdvancedTabIDs.AdvancedViewId);
            }

            // Runs on every view load, so reloading the view activates the hosted view model again
            // whenever it reports that it can be activated.
            if (this.advancedTabViewModel.CanActivate)
            {
                this.advancedTabViewModel.Activate();
            }
        }

        /// <summary>
        /// Deactivates the advanced view model.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            // The hosted view model is null if the view was never loaded, and then there is
            // nothing to deactivate.
            if (this.advancedTabViewModel != null)
            {
                if (this.advancedTabViewModel.CanDeactivate)
                {
                    this.advancedTabViewModel.Deactivate();
                }
            }
        }

        /// <summary>
        /// OnRelease
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            if (this.advancedTabViewModel != null)
            {
                // Release is passed on only when the hosted view model allows it.
                if (this.advancedTabViewModel.CanRelease)
                {
                    this.advancedTabViewModel.Release();
                }
            }

            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(OnExclusiveDisplayEvent);
        }

        #region Commands

        /// <summary>
        /// Create commands
        /// </summary>
        private void CreateLocalCommands()
        {
         }

        #endregion

        #region Overrides

        /// <summary>
        /// This method is called when the there was a cause to refresh command can execute local properties.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        #endregion Overrides

        #region Private Methods

        /// <summary>
        /// Event handler for OnExclusiveDisplayEvent
        /// </summary>
        /// <param name="args">args</param>
        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            // While the tab is active its flag is left unchanged. Otherwise access needs both
            // EnableAccess and an instrument that is neither Running nor Unloading; for example,
            // EnableAccess true with state Running gives false.
            if (!this.IsActive)
            {
                this.UserCanActivate = args.EnableAccess && (this.globalVariableService.InstrumentState != InstrumentState.Running && 
                    (this.globalVariableService.InstrumentState != InstrumentState.Unloading));
            }
        }

        /// <summary>
        /// Event handler for InstrumentState Changes.
        /// </summary>
        /// <param name="args">InstrumentStatus event param</param>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // Reads the state carried by the event rather than the global service. Any state other
            // than these three enables the tab, even if CheckInstrumentState had disabled it.
            if (args.InstrumentState == InstrumentState.Running || args.InstrumentState == InstrumentState.Unloading ||
                args.InstrumentState == InstrumentState.Ejected)
            {
                UserCanActivate = false;
            }
            else
            {
                UserCanActivate = true;
            }
        }

        /// <summary>
        /// To check whether Core engine is running or not.
        /// </summary>
        /// <param name="args">Event Arguments</param>
        private void CheckInstrumentState(CoreEngineStatusCheckEventArgs args)
        {
            // This handler can only disable the tab; a running core engine leaves the flag as it
            // was, so re-enabling depends on the other handlers or on prepare and activate.
            if (!args.IsCoreEngineRunning)
            {
                this.UserCanActivate = false;
            }
        }
        #endregion
    }
}
