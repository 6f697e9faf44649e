namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager
{
    using System.Windows;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interaction logic for LabwareManagerView.xaml: the wizard of the adapter, plate and tube
    /// steps.
    /// </summary>
    public partial class LabwareManagerView : QiaViewBase, ILabwareManagerView
    {
        public LabwareManagerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A click on a step marker moves the wizard to the page the marker stands for.
        /// </summary>
        private void StepMarker_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (WizardViewModelBase)DataContext;

            if (viewModel != null)
            {
                var wizardPageViewModel = (IWizardPageViewModel)((FrameworkElement)sender).DataContext;
                viewModel.MoveToPageCommand.Execute(wizardPageViewModel);
            }
        }
    }
}
