namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest
{
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.Theme.Controls;
    using System.Windows;

    /// <summary>
    /// Interaction logic for SystemCheckWizardView.xaml
    /// </summary>
    public partial class SystemCheckWizardView : QiaViewBase, ISystemCheckWizardView
    {
        /// <summary>
        /// Initializes a new instance of the  SystemCheckWizardView
        /// </summary>
        public SystemCheckWizardView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Event handler for step marker clicks
        /// </summary>
        /// <param name="sender">Clicked step marker</param>
        /// <param name="e">Event data</param>
        private void StepMarker_Click(object sender, RoutedEventArgs e)
        {
            // Null is let through by the cast, so a view without a DataContext ignores the click.
            WizardViewModelBase wizardViewModel = (WizardViewModelBase)this.DataContext;
            if (wizardViewModel != null)
            {
                // Get clicked Step Label
                IWizardPageViewModel wizardPage = (IWizardPageViewModel)((StepMarker)sender).DataContext;
                wizardViewModel.MoveToPageCommand.Execute(wizardPage);
            }
        }
    }
}
