using DraviTec.CoreApp.Configuration.Dialogs;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Resources;
using Microsoft.Practices.Composite.Events;
using Unity; using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using Ralsatra.ApplicationFramework.Presentation.MVVM;


namespace DraviTec.CoreApp.Dialogs.Environments
{
    /// <summary>
    /// Configuration environment that refuses activation while another screen holds exclusive
    /// display, and owns one lazily created tab view model.
    /// </summary>
    public class ConfigEnvironmentViewModel : EnvironmentViewModelBase, IConfigEnvironmentViewModel
    {
        private IConfigurationEnvironmentTabViewModel tabViewModel;
        private IEventAggregator eventAggregator;
        private ISessionController sessionController;
        private bool disableEnvironment;

        public ConfigEnvironmentViewModel(IUnityContainer container)
            : base(container)
        {
            CreateLocalCommands();
            DisplayName = Labels.ConfigEnvironmentViewModel_DisplayName_lbl;

            // dependency
            eventAggregator = container.Resolve<IEventAggregator>();
            sessionController = container.Resolve<ISessionController>();
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
            // Subscribed here and unsubscribed in OnRelease, so each prepare/release pair leaves
            // no handler behind.
            eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(OnExclusiveDisplayEvent);

            // need to handle dynamic login-logout activation
            RecheckActivation();

            // The next block doesn't execute if the UserCanActivate is set to false.
            // Due to an issue with splash screen operation, we use this as a workaround
            // to enable elevated access control when Admin and Service users logs in.
            if (UserCanActivate && tabViewModel == null)
            {
                tabViewModel = Container.Resolve<IConfigurationEnvironmentTabViewModel>();
                // Created only once per prepare cycle; the null check keeps a repeated prepare
                // from building a second tab.
                tabViewModel.Prepare(ScopedRegionManager, "ConfigurationEnvironmentRegion");
            }

        }

        protected override void OnActivate()
        {
            base.OnActivate();

            var message = new RalsatraMessage(LogMessages.MessageKeys.OnActivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.DevelopDebug, message);

            // activate the tab of the tab control
            if (tabViewModel != null && tabViewModel.CanActivate)
                tabViewModel.Activate();
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            var message = new RalsatraMessage(LogMessages.MessageKeys.OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.DevelopDebug, message);
        }

        protected override void OnRelease()
        {
            base.OnRelease();

            if (tabViewModel != null)
            {
                // DO NOT CALL tabViewModel.Release() ANYWHERE SO IT CAN BE RE-VISITED BY THE USER
                tabViewModel.Dispose();
                // Cleared so the next OnPrepare resolves a fresh tab view model.
                tabViewModel = null;
            }
            eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(OnExclusiveDisplayEvent);
        }

        private void CreateLocalCommands()
        {
            // create new command objects for your view model in here
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            // re-evalute the CanExecute of form specific commands
        }

        /// <summary>
        /// UserCanActivate is always the inverse of disableEnvironment after this call.
        /// </summary>
        private void RecheckActivation()
        {
            if (disableEnvironment)
            {
                UserCanActivate = false;
                return;
            }

            UserCanActivate = true;
        }

        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            // Ignored while this environment is shown, so it is never locked out from under the
            // user; the flag keeps its old value.
            if (IsActive)
                return;

            disableEnvironment = args.DisableAccess;
            RecheckActivation();
        }
    }
}
