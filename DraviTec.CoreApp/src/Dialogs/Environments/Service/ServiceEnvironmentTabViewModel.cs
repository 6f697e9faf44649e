/*
 * Hosts the Service environment's tabs in "ServiceTabsRegion" and decides which tab is shown.
 * RegisterChildViewModels adds the cleaning procedure, maintenance, system check, support package
 * and audit trail tabs, plus an advanced tab for service users. Each activation selects a starting
 * tab from permissions and the instrument state, then subscribes to two events that can switch
 * tabs from elsewhere. Deactivation unsubscribes them, so those requests are handled only while
 * this view model is active. The cleaning-tab request also reports back, through its event args,
 * whether the service environment must stay active.
 */
using System;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity; using Unity.Lifetime;

using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs;
using DraviTec.CoreApp.Controls.TabControl;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Services;

using DraviTec.CoreApp.Resources;
using DraviTec.Common.Infrastructure;

using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreApp.Dialogs.Environments.Service
{
	public class ServiceEnvironmentTabViewModel : FlexibleTabControlViewModelBase, IServiceEnvironmentTabViewModel
	{
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Supplies the current InstrumentState, which decides whether the maintenance tab can be
        /// chosen on activation.
        /// </summary>
        private IGlobalVariableService globalVariableService;

        /// <summary>
        /// Both services come in through the constructor. The base receives an empty string as its
        /// second argument, and DisplayName is a fixed literal rather than a localized label.
        /// </summary>
        public ServiceEnvironmentTabViewModel(IUnityContainer container, IEventAggregator eventAggregator, IGlobalVariableService globalVariableService) : base(container, string.Empty)
		{
            CreateLocalCommands();

            this.eventAggregator = eventAggregator;
            this.globalVariableService = globalVariableService;

            DisplayName = "ServiceEnvironmentTabViewModel";
        }

        private void CreateLocalCommands()
        {
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

		#region Base ViewModel
		/// <summary>
		/// Called when the ViewModel should prepare for activation (e.g., load data from DB)
		/// </summary>
		protected override void OnPrepare()
		{
			base.OnPrepare();
		}

		/// <summary>
		/// Called when the ViewModel is activated
		/// </summary>
		protected override void OnActivate()
		{
            base.OnActivate();

            // Runs on every activation, so returning to the environment selects a tab again
            // whenever one qualifies, rather than keeping the tab that was last open.
            ActivateTab();

            eventAggregator.GetEvent<ActivateServiceEnvironmentTabEvent>().Subscribe(ActivateServiceTabWhenNoRun);
            eventAggregator.GetEvent<ActivateServiceEnvironmentCleaningTabEvent>().Subscribe(ActivateServiceWithCleaningProcedure);
		}

        /// <summary>
        /// Called when the ViewModel is deactivated
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            eventAggregator.GetEvent<ActivateServiceEnvironmentTabEvent>().Unsubscribe(ActivateServiceTabWhenNoRun);
            eventAggregator.GetEvent<ActivateServiceEnvironmentCleaningTabEvent>().Unsubscribe(ActivateServiceWithCleaningProcedure);
        }

        protected override void OnViewLoaded()
		{
			base.OnViewLoaded();
		}
		#endregion

		#region Base TabControlViewModel
		/// <summary>
		/// Register IViewModels to the Service Environment tab region.
		/// </summary>
		protected override void RegisterChildViewModels()
		{
            // The session is read before any tab is created; a null session simply leaves out the
            // advanced tab.
            Session session = Container.Resolve<ISessionController>().CurrentSession;

            // Each tab gets its localized header through DisplayName before it is added to the
            // region.
            ICleaningProcedureTabViewModel cleaning = Container.Resolve<ICleaningProcedureTabViewModel>();
            cleaning.DisplayName = Labels.ServiceEnvironment_CleaningProcedure_Tab;
            AddChildViewModel("ServiceTabsRegion", cleaning);

            IMaintenanceTabViewModel maintenance = Container.Resolve<IMaintenanceTabViewModel>();
            maintenance.DisplayName = Labels.ServiceEnvironment_Maintenance_Tab;
            AddChildViewModel("ServiceTabsRegion", maintenance);

            ISystemCheckTabViewModel systemcheck = Container.Resolve<ISystemCheckTabViewModel>();
            systemcheck.DisplayName = Labels.ServiceEnvironment_SystemCheck_Tab;
            AddChildViewModel("ServiceTabsRegion", systemcheck);

            ISupportPackageTabViewModel support = Container.Resolve<ISupportPackageTabViewModel>();
            support.DisplayName = Labels.ServiceEnvironment_SupportPackage_Tab;
            AddChildViewModel("ServiceTabsRegion", support);

            IAuditTrailTabViewModel audit = Container.Resolve<IAuditTrailTabViewModel>();
            audit.DisplayName = Labels.ServiceEnvironment_AuditTrail_tab;
            AddChildViewModel("ServiceTabsRegion", audit);

            // The advanced tab is added only when a session exists and its current user is flagged
            // as a service user.
            if (session != null && session.CurrentUser.IsServiceUser == true)
            {
                IAdvancedTabViewModel advanced = Container.Resolve<IAdvancedTabViewModel>();
                advanced.DisplayName = Labels.ServiceEnvironment_Advanced_Tab;
                AddChildViewModel("ServiceTabsRegion", advanced);
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Selects a starting tab. Maintenance qualifies when the user may open it, it can
        /// activate, and the instrument is Initializing or Ready; cleaning procedure qualifies when
        /// the user may open it and it can activate. Each qualifying tab calls SetActiveViewModel
        /// in enumeration order, so when both qualify, the one enumerated later is set last. When
        /// neither qualifies, no selection is made.
        /// </summary>
        private void ActivateTab()
        {
            System.Collections.Generic.IEnumerable<IViewModel> tabViewModels = GetAllRegisteredViewModels("ServiceTabsRegion");

            foreach (IViewModel viewModel in tabViewModels)
            {
                if (viewModel is IMaintenanceTabViewModel)
                {
                    if (viewModel.UserCanActivate && viewModel.CanActivate)
                    {
                        if (globalVariableService.InstrumentState == InstrumentState.Initializing || globalVariableService.InstrumentState == InstrumentState.Ready)
                        {
                            SetActiveViewModel("ServiceTabsRegion", viewModel);
                        }
                    }
                }
                else if (viewModel is ICleaningProcedureTabViewModel)
                {
                    if (viewModel.UserCanActivate && viewModel.CanActivate)
                    {
                        SetActiveViewModel("ServiceTabsRegion", viewModel);
                    }
                }
            }
        }

        /// <summary>
        /// Switches to the maintenance tab when it is permitted and can activate, without the
        /// instrument-state check that ActivateTab applies.
        /// </summary>
        private void ActivateServiceTabWhenNoRun(ActivateServiceEnvironmentTabEventArgs args)
        {
            var tabViewModels = GetAllRegisteredViewModels("ServiceTabsRegion");

            foreach (var viewModel in tabViewModels)
            {
                if (viewModel is IMaintenanceTabViewModel)
                {
                    if (viewModel.UserCanActivate && viewModel.CanActivate)
                    {
                        SetActiveViewModel("ServiceTabsRegion", viewModel);
                    }
                }
            }
        }

        /// <summary>
        /// Selects the cleaning procedure tab without checking UserCanActivate or CanActivate, then
        /// writes the answer into args. IsServiceEnvironmentActive becomes false when the tab's
        /// CanShutdown is true, and true in every other case.
        /// </summary>
        private void ActivateServiceWithCleaningProcedure(ActivateServiceEnvironmentCleaningTabEventArgs args)
        {
            var tabViewModels = GetAllRegisteredViewModels("ServiceTabsRegion");

            foreach (var viewModel in tabViewModels)
            {
                ICleaningProcedureTabViewModel vm = viewModel as ICleaningProcedureTabViewModel;
                if (vm != null)
                {
                    SetActiveViewModel("ServiceTabsRegion", viewModel);

                    if (vm.CanShutdown == true)
                    {
                        args.IsServiceEnvironmentActive = false;
                    }
                    else
                    {
                        args.IsServiceEnvironmentActive = true;
                    }
                }
            }
        }

        #endregion
    }
}
