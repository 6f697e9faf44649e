/*
 * Code-behind of the settings wizard view. It builds the controls defined in XAML and turns a
 * click on a step marker into a move to that marker's page. The move goes through the wizard view
 * model that is set as the view's DataContext.
 */
namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.Theme.Controls;
    
    /// <summary>
    /// Interaction logic for SettingsWizardView.xaml
    /// </summary>
    public partial class SettingsWizardView : QiaViewBase, ISettingsWizardView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsWizardView"/> class.
        /// </summary>
        public SettingsWizardView()
        {
            InitializeComponent();
        }

        private void StepMarker_Click(object sender, RoutedEventArgs e)
        {
            // A missing DataContext casts to null and the click is ignored. A DataContext of
            // another type throws InvalidCastException.
            var viewModel = (WizardViewModelBase)DataContext;

            if (viewModel != null)
            {
                // The clicked marker is bound to one wizard page, so its DataContext is the target
                // page passed to MoveToPageCommand.
                var wizardPageViewModel = (IWizardPageViewModel)((FrameworkElement)sender).DataContext;
                viewModel.MoveToPageCommand.Execute(wizardPageViewModel);
            }
        }
    }
}
