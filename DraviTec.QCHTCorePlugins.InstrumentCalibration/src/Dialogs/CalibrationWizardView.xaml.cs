using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;


namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
    /// <summary>
    /// Interaction logic for CalibrationWizardView.
    /// </summary>
    public partial class CalibrationWizardView : QiaViewBase, ICalibrationWizardView, IView
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationWizardView"/> class.
        /// </summary>
        public CalibrationWizardView()
        {
            this.InitializeComponent();
        }
        

        private void StepMarker_Click(object sender, RoutedEventArgs e)
        {
            // Ensure that the currentpage is being updated. The values for dataContext and currentPage could be mismatched. 
            WizardViewModelBase viewModel = (WizardViewModelBase)DataContext;
            // A null DataContext casts without error, so clicks before a view model is bound are
            // ignored.
            if (viewModel != null)
            {
                // The marker is created from StepMarkerTemplate, so its DataContext is that step's
                // page view model; any other type throws here.
                IWizardPageViewModel clickedStepViewModel = (IWizardPageViewModel)((FrameworkElement)sender).DataContext;
                viewModel.MoveToPageCommand.Execute(clickedStepViewModel);                
            }
        }

        /// <summary>
        /// Done on Loaded because controls can take focus only once they are in the visual tree.
        /// </summary>
        private void QiaViewBase_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
