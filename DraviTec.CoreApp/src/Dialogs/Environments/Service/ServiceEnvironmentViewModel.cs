/*
 * Provides the service environment page. On prepare it listens for exclusive display requests and
 * decides whether the user may open the page. On activate it builds a tab view model once and
 * activates it. UserCanActivate follows the session controller's active flag, but the last
 * DisableAccess received while the page was inactive can force it to false. The tab view model
 * lives from the first OnActivate until OnRelease, which disposes it and removes the subscription
 * that OnPrepare added, so prepare and release come in pairs.
 */
using System;
using Microsoft.Practices.Composite.Events;
using Unity; using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using DraviTec.CoreApp.Infrastructure.Events;
using static DraviTec.CoreApp.Resources.LogMessages;

// MISRA C# Required Compiler Directives
#pragma warning disable 1591

namespace DraviTec.CoreApp.Dialogs.Environments.Service
{
    /// <summary>
    ///   ServiceEnvironmentViewModel is an environment for diagnosis and service functions.
    /// </summary>
    /// <remarks>
    ///   The ServiceEnvironmentViewModel contains all services needed for diagnosis and the basic settings needed for the instrument.
    /// </remarks> 
    /// <Trace>
    ///   SRS_GUI_512
    /// </Trace>
    public class ServiceEnvironmentViewModel : EnvironmentViewModelBase, IServiceEnvironmentViewModel
    {
        #region Member Variables

        /// <summary>
        /// Created in OnActivate on first use, then disposed and set back to null in OnRelease; it
        /// is null outside that span.
        /// </summary>
        private IServiceEnvironmentTabViewModel tabViewModel;
        private readonly IEventAggregator eventAggregator;
        private readonly ISessionController sessionController;
        /// <summary>
        /// Holds the last DisableAccess value taken from an exclusive display event; while true it
        /// forces UserCanActivate to false.
        /// </summary>
        private bool disableEnvironment;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        ///   Creates a new instance of <see cref="ServiceEnvironmentViewModel"/>.
        /// </summary>
        /// <param name="container"><see cref="IUnityContainer"/> instance.</param> 
        /// <remarks>
        ///   A new instance of <see cref="ServiceEnvironmentViewModel"/> is created.
        /// </remarks>
#pragma warning disable SA2002 // Do not lock this
        public ServiceEnvironmentViewModel(IUnityContainer container)
            : base(container)
        {
            this.CreateLocalCommands();
            this.DisplayName = Resources.Labels.ServiceEnvironmentViewModel_DisplayName_lbl;
            // Both services are resolved once here and kept for the object's lifetime, so
            // OnPrepare and OnRelease subscribe and unsubscribe on the same aggregator instance.
            this.eventAggregator = container.Resolve<IEventAggregator>();
            this.sessionController = container.Resolve<ISessionController>();
        }

#pragma warning restore SA2002 // Do not lock this

        #endregion Constructors

        protected override void OnActivate()
        {
            base.OnActivate();
            this.GetLogger().Log(
                RalsatraLogLevel.Debug,
                RalsatraLogCategory.Functional,
                new RalsatraMessage(MessageKeys.OnActivate_Called_log, this.DisplayName));

            // Only the first activation after construction or after a release resolves the tab
            // view model and prepares it in the named region; later activations reuse it.
            if (this.tabViewModel == null)
            {
                this.tabViewModel = this.Container.Resolve<IServiceEnvironmentTabViewModel>();
                this.tabViewModel.Prepare(this.ScopedRegionManager, "ServiceEnvironmentRegion");
            }

            this.tabViewModel.Activate();
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(this.OnExclusiveDisplayEvent);
            this.RecheckActivation();
        }

        protected override void OnRelease()
        {
            base.OnRelease();

            if (this.tabViewModel != null)
            {
                this.tabViewModel.Dispose();
                this.tabViewModel = null;
            }
            
            // Unsubscribing with the same handler that OnPrepare registered keeps exclusive
            // display events from reaching a released page.
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(this.OnExclusiveDisplayEvent);
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            this.GetLogger().Log(
                RalsatraLogLevel.Debug,
                RalsatraLogCategory.Functional,
                new RalsatraMessage(MessageKeys.OnDeactivate_Called_log, this.DisplayName));

            // Deactivates the tab view model created in OnActivate; it is kept rather than
            // disposed, so the next activation reuses it.
            this.tabViewModel.Deactivate();
        }

        private void CreateLocalCommands()
        {
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Recheck environment activation
        /// </summary>
        private void RecheckActivation()
        {
            // Example: DisableAccess true gives false even with an active session; DisableAccess
            // false gives true with an active session and false without one.
            if (this.disableEnvironment)
            {
                this.UserCanActivate = false;
                return;
            }

            this.UserCanActivate = this.sessionController.IsSessionActive;
        }
        
        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            // Requests that arrive while this page is shown are ignored, and disableEnvironment
            // and UserCanActivate keep their previous values.
            if (this.IsActive)
            {
                return;
            }

            this.disableEnvironment = args.DisableAccess;
            this.RecheckActivation();
        }
    }
}
