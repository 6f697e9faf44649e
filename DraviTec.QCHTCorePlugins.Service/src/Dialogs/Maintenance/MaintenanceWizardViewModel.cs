/*
 * Runs the maintenance wizard with three fixed pages, regular schedule, HEPA filter and vacuum
 * filter replacement, which are resolved from the container. Which pages the user may enter
 * depends on three inputs: the instrument state, whether an active session's user holds the
 * maintenance update permission, and exclusive-display requests. Instrument status events are
 * subscribed in OnPrepare and dropped in OnRelease. Exclusive-display events are subscribed only
 * between OnActivate and OnDeactivate, so prepare, activate, deactivate and release must be called
 * as pairs to keep subscriptions balanced.
 */
using Microsoft.Practices.Composite.Events;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using System;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.Common.Infrastructure;
using DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using System.ComponentModel;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance
{
    public class MaintenanceWizardViewModel : FixedWizardViewModelBase, IMaintenanceWizardViewModel
    {
        /// <summary>
        /// The three page view models stay null until OnRegisterFixedPageViewModels resolves them.
        /// </summary>
        IReplaceVacuumFilterViewModel _replaceVacuumFilterViewModel = null;
        IHEPAFilterPageViewModel _hEPAFilterPageViewModel = null;
        IRegularScheduleViewModel _regularScheduleViewModel = null;
        IEventAggregator _eventAggregator = null;
        IGlobalVariableService _globalVariableService = null;        
        /// <summary>
        /// Resolved once in the constructor and then read by both permission checks.
        /// </summary>
        ISessionController _sessionController = null;
        public MaintenanceWizardViewModel(IUnityContainer container, IEventAggregator eventAggregator, IGlobalVariableService globalVariableService) : base(container)
        {
            CreateLocalCommands();
            DisplayName = Labels.DisplayName;
            _globalVariableService = globalVariableService;
            _eventAggregator = eventAggregator;
            _sessionController = Container.Resolve<ISessionController>();
        }

        /// <summary>
        /// Pages are added in the order regular schedule, HEPA filter, then vacuum filter, which is
        /// not the order they are resolved in.
        /// </summary>
        protected override void OnRegisterFixedPageViewModels()
        {
            _replaceVacuumFilterViewModel = this.Container.Resolve<IReplaceVacuumFilterViewModel>();
            _hEPAFilterPageViewModel = this.Container.Resolve<IHEPAFilterPageViewModel>();
            _regularScheduleViewModel = this.Container.Resolve<IRegularScheduleViewModel>();
            AddFixedPageViewModel(_regularScheduleViewModel);
            AddFixedPageViewModel(_hEPAFilterPageViewModel);
            AddFixedPageViewModel(_replaceVacuumFilterViewModel);

        }

        /// <summary>
        /// Finishing the wizard adds no step of its own.
        /// </summary>
        protected override void OnFinishWizard()
        {
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
            // This handler stays subscribed across activations. Status changes therefore keep
            // reaching it until OnRelease.
            _eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(OnInstrumnetStateChange);
        }

        protected override void OnRelease()
        {
            base.OnRelease();
            _eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(OnInstrumnetStateChange);
        }

        protected override void OnActivate()
        {
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.OnActivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, message);
            base.OnActivate();
            // Runs after base.OnActivate, so it acts on the pages as the base leaves them. It only
            // ever disables pages; re-enabling is left to status events.
            DisablePages();
            // Exclusive-display requests are handled only while the wizard is active.
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(OnExclusiveDisplayEvent);
        }

        protected override void OnDeactivate()
        {
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, message);
            base.OnDeactivate();
            // Unsubscribing here pairs with the subscription made in OnActivate.
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(OnExclusiveDisplayEvent);

        }

        /// <summary>
        /// Error and WaitForResponse leave pages as they are. Any other state enables every page
        /// except regular schedule, if the user has update permission.
        /// </summary>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // The && short-circuits, so the permission is checked only when a session is active.
            // With no session, hasUpdatePermission is false.
            bool hasUpdatePermission = _sessionController.IsSessionActive && _sessionController.CurrentUserHasPermission(Ralsatra.ApplicationFramework.Foundation.Composite.Security.Constants.Permission.Maintenance_Update);
            // This handler never disables pages. Disabling happens only in DisablePages, so a
            // change into Error after activation leaves pages enabled.
            if (args.InstrumentState != InstrumentState.Error && args.InstrumentState != InstrumentState.WaitForResponse && hasUpdatePermission)
            {
                foreach (IWizardPageViewModel wizardPageViewModel in this.Pages)
                {
                    // The regular schedule page is recognised by comparing its localized step
                    // label, and it is never changed here or in DisablePages.
                    if (wizardPageViewModel.StepLabel != CoreApp.CommonDialogs.Resources.Labels.RegularSchedule_StepLabel)
                    {
                        wizardPageViewModel.IsPageEnabled = true;
                    }
                }
            }
        }

        private void DisablePages()
        {
            bool hasUpdatePermission = _sessionController.IsSessionActive && _sessionController.CurrentUserHasPermission(Ralsatra.ApplicationFramework.Foundation.Composite.Security.Constants.Permission.Maintenance_Update);
            // This is the inverse of the enable condition. For example, state WaitForResponse with
            // the permission held still disables the HEPA and vacuum pages.
            if (_globalVariableService.InstrumentState == InstrumentState.Error || _globalVariableService.InstrumentState == InstrumentState.WaitForResponse || !hasUpdatePermission)
            {
                foreach (IWizardPageViewModel wizardPageViewModel in this.Pages)
                {
                    if (wizardPageViewModel.StepLabel != CoreApp.CommonDialogs.Resources.Labels.RegularSchedule_StepLabel)
                    {
                        wizardPageViewModel.IsPageEnabled = false;
                    }
                }

            }
        }

        /// <summary>
        /// Every page that is not currently active takes EnableAccess, including the regular
        /// schedule page that the state-based methods skip. The active page keeps its current
        /// state.
        /// </summary>
        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            foreach (IWizardPageViewModel wizardPageViewModel in this.Pages)
            {
                if (!wizardPageViewModel.IsPageActive)
                {
                    wizardPageViewModel.IsPageEnabled = args.EnableAccess;
                }
            }
        }

        private void CreateLocalCommands()
        {


        }

        /// <summary>
        /// Adds nothing to the base evaluation of which commands can run.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
    }
}
