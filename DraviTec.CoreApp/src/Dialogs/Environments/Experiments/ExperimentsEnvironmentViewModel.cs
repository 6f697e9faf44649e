/*
 * Controls whether and how the Experiments environment can be entered, and owns one tab view model
 * that it creates lazily and drives through the environment lifecycle. OnPrepare subscribes to the
 * exclusive-display event and recomputes UserCanActivate from the session and a permission. It
 * creates the tab view model and prepares it in "ExperimentsEnvironmentRegion" only when the user
 * may enter, and OnActivate creates it if it is still missing. Activate and Deactivate are
 * forwarded to the child, and OnRelease disposes it and unsubscribes, so a later prepare starts
 * with a fresh child.
 */
using System;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity; using Unity.Lifetime;

using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Resources;

using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Security;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreApp.Dialogs.Environments.Experiments
{
	public class ExperimentsEnvironmentViewModel : EnvironmentViewModelBase, IExperimentsEnvironmentViewModel
	{
		#region Private Member Vars
		private IExperimentsEnvironmentTabViewModel tabViewModel;
		private IEventAggregator eventAggregator;
		private ISessionController sessionController;
		/// <summary>
		/// Holds the value from the last exclusive-display event received while inactive. When it
		/// is true, RecheckActivation forces UserCanActivate to false regardless of the session or
		/// permission.
		/// </summary>
		private bool disableEnvironment;
		#endregion

		#region Constructor
		public ExperimentsEnvironmentViewModel(IUnityContainer container) : base(container)
		{
			
            DisplayName = Labels.ExperimentsEnvironmentViewModel_DisplayName_lbl;

            eventAggregator = Container.Resolve<IEventAggregator>();
            sessionController = Container.Resolve<ISessionController>();
        }
		#endregion

		#region Base ViewModel
		/// <summary>
		/// Called when the ViewModel is activated
		/// </summary>
		protected override void OnActivate()
		{
			base.OnActivate();

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Presentation, new RalsatraMessage(LogMessages.MessageKeys.OnActivate_Called_log, DisplayName));

            // Covers activation without a child from OnPrepare, for example when UserCanActivate
            // was false at prepare time, so the forwarded Activate below never runs on a null
            // child.
            if (tabViewModel == null)
            {
                 tabViewModel = (IExperimentsEnvironmentTabViewModel)Container.Resolve<IExperimentsEnvironmentTabViewModel>();
                 tabViewModel.Prepare(ScopedRegionManager, "ExperimentsEnvironmentRegion");
            }

            tabViewModel.Activate();
        }

		/// <summary>
		/// Called when the ViewModel should prepare for activation (e.g., load data from DB)
		/// </summary>
		protected override void OnPrepare()
		{
			base.OnPrepare();

            eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(OnExclusiveDisplayEvent); 

            RecheckActivation();
           
            if (tabViewModel == null && UserCanActivate) 
			{
                 tabViewModel = (IExperimentsEnvironmentTabViewModel)Container.Resolve<IExperimentsEnvironmentTabViewModel>();
                 tabViewModel.Prepare(ScopedRegionManager, "ExperimentsEnvironmentRegion");
			}
		}

		/// <summary>
		/// Called when the ViewModel is released
		/// </summary>
		protected override void OnRelease()
		{
			base.OnRelease();

			if (tabViewModel != null)
			{
				tabViewModel.Dispose();
				tabViewModel = null;
			}

			eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(OnExclusiveDisplayEvent);
		}

		/// <summary>
		/// Called when the ViewModel is deactivated
		/// </summary>
		protected override void OnDeactivate()
		{
			base.OnDeactivate();

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Presentation, new RalsatraMessage(LogMessages.MessageKeys.OnDeactivate_Called_log, DisplayName));

            if (tabViewModel != null)
            {
                tabViewModel.Deactivate();
            }
        }
		#endregion


		#region Helpers

		/// <summary>
		/// UserCanActivate is true only when no exclusive display has disabled the environment, a
		/// session is active, and its current user holds "mayEnterExperimentEnvironment".
		/// </summary>
		private void RecheckActivation()
		{
			if (disableEnvironment)
			{
				UserCanActivate = false;
			}
			else
			{
				UserCanActivate = sessionController.IsSessionActive &&
								  sessionController.CurrentUserHasPermission("mayEnterExperimentEnvironment");
			}
		}

		private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
		{
			// Events that arrive while the environment is active are ignored entirely, so the flag
			// keeps its previous value until an event arrives while it is inactive.
			if (!IsActive)
			{
				disableEnvironment = args.DisableAccess;
				RecheckActivation();
			}
		}
		#endregion
	}
}
