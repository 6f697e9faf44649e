namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Advanced
{
    using System;
    using System.Linq;
    using Microsoft.Practices.Composite.Events;
    using Unity;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.QCHTCorePlugins.Service.Resources;
    
    /// <summary>
    /// View model for Advanced wizard    
    /// </summary>
    public class AdvancedWizardViewModel : FixedWizardViewModelBase, IAdvancedWizardViewModel
    {
        /// <summary>
        /// IGeneralViewModel
        /// </summary>
        private IGeneralViewModel generalViewModel;

        /// <summary>
        /// IStressTestsViewModel
        /// </summary>
        private IStressTestsViewModel stressTestsViewModel;

        /// <summary>
        /// IMovementViewModel
        /// </summary>
        private IMovementViewModel movementViewModel;

        /// <summary>
        /// ITroubleshootingTestsViewModel
        /// </summary>
        private ITroubleshootingTestsViewModel troubleshootingTestsViewModel;

        /// <summary>
        /// The event aggregator
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedWizardViewModel"/> class.
        /// </summary>
        /// <param name="container">
        /// A reference to the unity container.
        /// </param>
        /// <param name="eventAggregator">
        /// A reference to the event aggregator.
        /// </param>
        public AdvancedWizardViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this.CreateLocalCommands();

            this.DisplayName = Labels.Advanced_ViewModel_DisplayName_lbl;
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Subscribes to events when the view model is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Subscribed only while active and paired with the Unsubscribe in OnDeactivate, so an
            // inactive wizard ignores exclusive display requests.
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(this.OnExclusiveDisplayEvent);
        }

        /// <summary>
        /// Unsubscribes from events when the view model is deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            // Must remove the same handler that OnActivate added, or the subscription outlives
            // deactivation.
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(this.OnExclusiveDisplayEvent);
        }

        /// <summary>
        /// Creates the local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            // No commands needed
        }

        /// <summary>
        /// Updates the CanExecute state for the local commands.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Event for when to [register fixed page view models].
        /// </summary>
        protected override void OnRegisterFixedPageViewModels()
        {
            this.generalViewModel = this.Container.Resolve<IGeneralViewModel>();
            this.stressTestsViewModel = this.Container.Resolve<IStressTestsViewModel>();
            this.movementViewModel = this.Container.Resolve<IMovementViewModel>();
            this.troubleshootingTestsViewModel = this.Container.Resolve<ITroubleshootingTestsViewModel>();
            
            // The add order, not the resolve order above, is what reaches the base class: general,
            // movement, stress tests, troubleshooting.
            this.AddFixedPageViewModel(this.generalViewModel);
            this.AddFixedPageViewModel(this.movementViewModel);
            this.AddFixedPageViewModel(this.stressTestsViewModel);
            this.AddFixedPageViewModel(this.troubleshootingTestsViewModel);
        }

        /// <summary>
        /// Called when the wizard has finished
        /// </summary>
        protected override void OnFinishWizard()
        {
            // Finishing the wizard takes no action here.
            return;
        }

        /// <summary>
        /// Handles the exclusive display event.
        /// </summary>
        /// <param name="args">Exclusive user control event.</param>
        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            // Disable access to the wizard
            foreach (IWizardPageViewModel item in this.Pages)
            {
                // The active page is never touched, so the screen asking for exclusive use stays
                // usable. EnableAccess false locks every other page. True enables every inactive
                // page, even one that was disabled before the lock.
                if (item.IsPageActive == false)
                {
                    item.IsPageEnabled = args.EnableAccess;
                }
            }
        }
    }
}
