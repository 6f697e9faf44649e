namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment
{
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Services;

    /// <summary>
    /// Partial class to hold the step controller characteristic of the PlateAssignment view model
    /// </summary>
    public partial class PlateAssignmentViewModel : FlexiblePageViewModelBase
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the Controller property.  Returns the controller of the wizard
        /// </summary>
        public IQIACubeHTController Controller { get; set; }

        /// <summary>
        /// Gets a value indicating whether navigation to the page is directly allowed or not.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                // Direct navigation to this step is always allowed.
                return true;
            }
        }

        /// <summary>
        /// Gets the text that is assigned to the current view
        /// </summary>
        public override string StepLabel
        {
            get
            {
                // The step label is the display name set in the constructor.
                return this.DisplayName;
            }
        }

        #endregion Public Properties
    }
}
