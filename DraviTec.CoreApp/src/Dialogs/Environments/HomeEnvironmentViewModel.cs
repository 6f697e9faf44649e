/*
 * Controls entry to the Home environment, whose content comes from a core plugin rather than a
 * fixed view model. OnPrepare picks the first core plugin listed as available in "Home", ends the
 * process if there is none, subscribes to the exclusive-display event and recomputes
 * UserCanActivate. When the plugin key is a CorePluginKey and the user may enter, it asks the
 * plugin manager for that plugin's view model and prepares it in "HomeEnvironmentRegion". Activate
 * and Deactivate are then forwarded to that child when it exists, and OnRelease only unsubscribes
 * from the event.
 */
using System;
using System.Linq;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity; using Unity.Lifetime;

using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Security;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Resources;


namespace DraviTec.CoreApp.Dialogs.Environments
{
	public class HomeEnvironmentViewModel : EnvironmentViewModelBase, IHomeEnvironmentViewModel
	{
		#region Private Member Vars
		/// <summary>
		/// The plugin's view model, resolved in OnPrepare. It stays null when the user may not
		/// enter or the plugin key is not a CorePluginKey, which is why both the activate and
		/// deactivate forwarding check it first.
		/// </summary>
		private IViewModel homeViewModel;
		private IEventAggregator eventAggregator;
		private ISessionController sessionController;
		private bool disableEnvironment;
		#endregion

		#region Constructor
		public HomeEnvironmentViewModel(IUnityContainer container) : base(container) 
		{
            CreateLocalCommands();

            DisplayName = Labels.HomeEnvironmentViewModel_DisplayName_lbl;

            eventAggregator = Container.Resolve<IEventAggregator>();
            sessionController = Container.Resolve<ISessionController>();
        }
        #endregion

        #region Base ViewModel
        /// <summary>
        /// Called when the ViewModel should prepare for activation (e.g., load data from DB)
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // Only the first match is used. If several plugins offer "Home", the order of
            // CorePlugins decides which one supplies the home content.
            IPluginModule module = this.Container.Resolve<IPluginManager>().CorePlugins.Where(c => c.AvailableInEnvironments.Any(d => d == "Home")).FirstOrDefault();

            if (module == null)
            {
                Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.HomeEnvironment_NoPluginsInstalled_err), Messages.Error, true);
                // Ends the process with exit code 1 after the error dialog, because the code below
                // assumes module is not null.
                System.Environment.Exit(1);
            }

            eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(OnExclusiveDisplayEvent);

            RecheckActivation();
            
            // The as cast yields null for any other key type, and in that case no home view model
            // is created, even for a permitted user.
            ObjectModel.Plugin.CorePluginKey key = module.PluginKey as ObjectModel.Plugin.CorePluginKey;
            if (key != null && UserCanActivate)
			{
				homeViewModel = Container.Resolve<IPluginManager>().Resolve<IPluginViewModel>(key);
				homeViewModel.Prepare(ScopedRegionManager, "HomeEnvironmentRegion");
			}
        }

        /// <summary>
        /// Called when the ViewModel is activated
        /// </summary>
        protected override void OnActivate()
		{
            base.OnActivate();

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Presentation, new RalsatraMessage(LogMessages.MessageKeys.OnActivate_Called_log, DisplayName));

            if (homeViewModel != null)
			{
				homeViewModel.Activate();
			}
		}


		/// <summary>
		/// Called when the ViewModel is deactivated
		/// </summary>
		protected override void OnDeactivate()
		{
            base.OnDeactivate();

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Presentation, new RalsatraMessage(LogMessages.MessageKeys.OnDeactivate_Called_log, DisplayName));

            if (homeViewModel != null)
			{
				homeViewModel.Deactivate();
			}
		}

        protected override void OnRelease()
        {
            base.OnRelease();

            eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(OnExclusiveDisplayEvent);
        }
        #endregion   

		#region Commands
		private void CreateLocalCommands()
		{
		
		}

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }



		#endregion

        #region Helpers

        /// <summary>
        /// Uses the same rule as the Experiments environment but with the "mayEnterHomeEnvironment"
        /// permission. The environment is disabled by exclusive display; otherwise it needs an
        /// active session plus that permission.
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
                                  sessionController.CurrentUserHasPermission("mayEnterHomeEnvironment");
            }
        }

        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            // Only an inactive environment takes the new flag; while it is active, the event is
            // ignored.
            if (!IsActive)
            {
                disableEnvironment = args.DisableAccess;
                RecheckActivation();
            }
        }
        #endregion
    }
}
