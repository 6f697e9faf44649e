namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure
{
    using System.Diagnostics.CodeAnalysis;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    
    /// <summary>
    /// Interaction with the Clean Procedure wizard
    /// </summary>
    public partial class CleaningProcedureWizardView : QiaViewBase, ICleaningProcedureWizardView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CleaningProcedureWizardView"/> class.
        /// </summary>
        public CleaningProcedureWizardView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Event for the Step Marker Click
        /// </summary>
        /// <param name="sender">Sends the event for the step marker click</param>
        /// <param name="e">The routed event arguments</param>
        private void StepMarker_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The wizard view model is expected as DataContext; any other non-null type makes this
            // cast throw.
            var viewModel = (WizardViewModelBase)this.DataContext;

            if (viewModel != null)
            {
                // Each step marker carries the page view model it represents as its own
                // DataContext.
                var wizardPageViewModel = (IWizardPageViewModel)((System.Windows.FrameworkElement)sender).DataContext;
                // Navigation goes through MoveToPageCommand, so the view model decides whether the
                // jump to that page happens.
                viewModel.MoveToPageCommand.Execute(wizardPageViewModel);
            }
        }
    }
}
