namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Advanced.Steps
{
    using Unity;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced;
    using DraviTec.QCHTCorePlugins.Service.Resources;
    
    /// <summary>
    /// LiquidLevelDetection view model
    /// </summary>
    public class LiquidLevelDetectionViewModel : FixedPageViewModelBase, ILiquidLevelDetectionViewModel
    {
        /// <summary>
        /// IAxisMovementViewModel
        /// </summary>
        private IAxisMovementViewModel axisMovementViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiquidLevelDetectionViewModel"/> class.
        /// </summary>
        /// <param name="container">
        /// A reference to the unity container.
        /// </param>   
        public LiquidLevelDetectionViewModel(IUnityContainer container)
            : base(container)
        {
            this.CreateLocalCommands();

            this.DisplayName = Labels.LiquidLevel_Detection_ViewModel_DisplayName_lbl;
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
            // Set the base commands
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Called when a view is loaded
        /// </summary>
        protected override void OnViewLoaded()
        {
            // Base handling runs before the axis movement view model is prepared.
            base.OnViewLoaded();

            // Resolved again on every view load. Its view goes into "AxisMovementRegion", which
            // must match the RegionName in LiquidLevelDetectionView.xaml.
            this.axisMovementViewModel = this.Container.Resolve<IAxisMovementViewModel>();
            // Prepare comes before Activate, so the region is set up before activation is
            // attempted.
            this.axisMovementViewModel.Prepare(this.ScopedRegionManager, "AxisMovementRegion", true);
            // When CanActivate is false, the view model is prepared but not activated.
            if (this.axisMovementViewModel != null && this.axisMovementViewModel.CanActivate)
            {
                this.axisMovementViewModel.Activate();
            }            
        }

        /// <summary>
        /// Gets a value indicating whether the page can be navigated to directly.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get 
            {
                // True lets a step marker click jump straight to this page without passing through
                // the steps before it.
                return true; 
            }
        }

        /// <summary>
        /// Gets the step label.
        /// </summary>        
        public override string StepLabel
        {
            get
            {
                return Labels.Liquid_Level_Detection_StepName_lbl;
            }
        }
    }
}
