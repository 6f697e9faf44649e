/*
 * Code-behind for the maintenance wizard window. Besides loading its markup, it turns a click on a
 * step marker into a jump to that marker's page through the wizard view model's MoveToPageCommand.
 */
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.Theme.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance
{
    public partial class MaintenanceWizardView : QiaViewBase, IMaintenanceWizardView
    {
        public MaintenanceWizardView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each marker's DataContext is the page view model it stands for. While the window has no
        /// view model set, a click does nothing.
        /// </summary>
        private void StepMarker_Click(object sender, RoutedEventArgs e)
        {
            WizardViewModelBase viewModel = (WizardViewModelBase)this.DataContext;
            if (viewModel != null)
            {
                IWizardPageViewModel selectedPage = (IWizardPageViewModel)((StepMarker)sender).DataContext;
                viewModel.MoveToPageCommand.Execute(selectedPage);
            }
        }
    }
}
