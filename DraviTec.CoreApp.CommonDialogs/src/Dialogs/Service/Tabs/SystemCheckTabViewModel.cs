/*
 * Hosts a plugin-supplied system-check wizard inside a tab and decides whether the user may
 * activate it. OnPrepare subscribes to exclusive-display and instrument-status events, and
 * OnRelease removes those subscriptions, so the two must run as a pair. UserCanActivate is the
 * shared state: OnActivate and OnViewLoaded set it from the global instrument state, and both
 * event handlers overwrite it afterwards. On the first view load, the wizard is looked up once
 * among the core plugins, prepared in this tab's scoped region and activated if allowed.
 * Deactivate and release are then passed on to the wizard.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    using System.Linq;

    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Services;

    /// <summary>
    /// SystemCheckTabViewModel
    /// </summary>
    public class SystemCheckTabViewModel : ViewModelBase, ISystemCheckTabViewModel
    {
        /// <summary>
        /// Stays null until a view load finds a matching plugin, and stays null for good if none
        /// matches, so every lifecycle method checks it for null before use.
        /// </summary>
        private IViewModel systemCheckWizardViewModel;
        private IEventAggregator eventAggregator;
        private IGlobalVariableService globalVariableService;

        public SystemCheckTabViewModel(IUnityContainer container, IEventAggregator eventAggregator, IGlobalVariableService globalVariableService)
            : base(container)
        {
            this.CreateLocalCommands();
            this.DisplayName = "SYSTEM_CHECK";
            this.globalVariableService = globalVariableService;
            this.eventAggregator = eventAggregator;
        }
              
        private void CreateLocalCommands()
        {
            
        }
        
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
            // While these subscriptions are active, instrument and exclusive-display events keep
            // UserCanActivate current.
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(this.OnExclusiveDisplayEvent);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumnetStateChange);
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // Only NotReady blocks activation here, so Busy still allows it, unlike in
            // OnViewLoaded and the status event handler.
            if (this.globalVariableService.InstrumentState == InstrumentState.NotReady)
            {
                this.UserCanActivate = false;
            }
            else
            {
                this.UserCanActivate = true;
            }
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            // The wizard is deactivated only if it exists and reports CanDeactivate.
            if (this.systemCheckWizardViewModel != null && this.systemCheckWizardViewModel.CanDeactivate)
            {
                this.systemCheckWizardViewModel.Deactivate();
            }
        }

        protected override void OnRelease()
        {
            base.OnRelease();
            if (this.systemCheckWizardViewModel != null && this.systemCheckWizardViewModel.CanRelease)
            {
                this.systemCheckWizardViewModel.Release();                
            }

            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumnetStateChange);
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(this.OnExclusiveDisplayEvent);
        }

        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();

            // This only clears the flag; it never sets it to true, so in any other state the value
            // from OnActivate or the events is kept.
            if (this.globalVariableService.InstrumentState == InstrumentState.NotReady || this.globalVariableService.InstrumentState == InstrumentState.Busy)
            {
                this.UserCanActivate = false;
            }
           
            // The wizard is resolved and prepared only once, and later view loads reuse the same
            // instance.
            if (this.systemCheckWizardViewModel == null)
            {
                var plugins = this.Container.Resolve<IPluginManager>().CorePlugins;

                // A plugin matches when its environments include "SystemCheckTab" and its
                // instrument name equals the InstrumentType app setting; the first match wins, and
                // a missing setting matches nothing.
                var corePluginModule = plugins.Where(c => c.AvailableInEnvironments.Any(d => d == "SystemCheckTab") && c.PluginKey.Instrument.ToString().Equals(System.Configuration.ConfigurationManager.AppSettings["InstrumentType"])).FirstOrDefault();

                if (corePluginModule == null)
                {
                    // Returning early leaves the wizard null and skips activation, so the lookup
                    // is tried again on the next view load.
                    return;
                }

                // If the key is not a CorePluginKey, the as-cast produces null, and that null is
                // passed on to Resolve.
                var key = corePluginModule.PluginKey as DraviTec.CoreApp.ObjectModel.Plugin.CorePluginKey;

                this.systemCheckWizardViewModel = this.Container.Resolve<IPluginManager>().Resolve<ISystemCheckWizardViewModel>(key);

                // The wizard is placed into this tab's scoped region manager under the region name
                // "SystemCheckTab".
                this.systemCheckWizardViewModel.Prepare(this.ScopedRegionManager, "SystemCheckTab");
            }

            // Activation requires both the wizard's own CanActivate and the flag derived from the
            // instrument state.
            if (this.systemCheckWizardViewModel != null && this.systemCheckWizardViewModel.CanActivate && this.UserCanActivate)
            {
                this.systemCheckWizardViewModel.Activate();
            }
        }

        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            // Exclusive-display requests change access only while the tab is inactive; an active
            // tab ignores them.
            if (!this.IsActive)
            {
                this.UserCanActivate = args.EnableAccess;
            }
        }

        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // Any state other than NotReady or Busy enables activation, for example Ready leads to
            // true and Busy leads to false.
            if (args.InstrumentState != InstrumentState.NotReady && args.InstrumentState != InstrumentState.Busy)
            {
                this.UserCanActivate = true;
            }
            else
            {
                this.UserCanActivate = false;
            }
        }
    }
}
