/*
 * Code-behind for the wizard view: a step marker click takes the page view model bound to that
 * marker and passes it to the wizard view model's move-to-page command.
 */
namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Advanced
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.Theme.Controls;
    
    /// <summary>
    /// Interaction logic for AdvancedWizardView.xaml
    /// </summary>
    public partial class AdvancedWizardView : QiaViewBase, IAdvancedWizardView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedWizardView"/> class.
        /// </summary>
        public AdvancedWizardView()
        {
            InitializeComponent();
        }

        private void StepMarker_Click(object sender, RoutedEventArgs e)
        {
            // A direct cast, so a null DataContext reaches the check below, while a non-wizard
            // DataContext throws.
            var viewModel = (WizardViewModelBase)DataContext;

            if (viewModel != null)
            {
                // Each step marker's DataContext is the page view model it stands for.
                var wizardPageViewModel = (IWizardPageViewModel)((FrameworkElement)sender).DataContext;
                viewModel.MoveToPageCommand.Execute(wizardPageViewModel);
            }
        }
    }
}
