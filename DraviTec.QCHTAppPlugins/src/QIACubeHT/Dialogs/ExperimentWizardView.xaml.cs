using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics.CodeAnalysis;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.Theme.Controls;
using Microsoft.Practices.Composite.Presentation.Commands;
using Xceed.Wpf.Toolkit;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs
{
    /// <summary>
    /// Interaction logic for ExperimentWizardView.xaml
    /// </summary>
    public partial class ExperimentWizardView : QiaViewBase, IExperimentWizardView
    {
        // Constructor
        public ExperimentWizardView()
        {
            InitializeComponent();
        }

        // Step markers event handler
        private void StepMarker_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // get the view model
            var viewModel = (WizardViewModelBase)DataContext;
            // DataContext must be null or a WizardViewModelBase, since the cast would throw for
            // any other type. When there is no view model yet, a marker click does nothing.
            if (viewModel != null)
            {
                // get the wizard page view model associated with the selected marker
                var wizardPageViewModel = (IWizardPageViewModel)((FrameworkElement)sender).DataContext;
                // pass the wizard page to the move to page command
                viewModel.MoveToPageCommand.Execute(wizardPageViewModel);
            }
        }//END StepMarker_Click

        #region Touchscreen compatible UI

        /// <summary>
        /// Closes the drop down menu of the Save Experiment button
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // MenuItem.Click bubbles up from the clicked menu item to the handler set on the
            // SplitButton, so sender is the SplitButton itself.
            SplitButton t = sender as SplitButton;
            // Closes the drop-down once a menu choice has been clicked.
            t.IsOpen = false;
        }
        #endregion
    }
}
