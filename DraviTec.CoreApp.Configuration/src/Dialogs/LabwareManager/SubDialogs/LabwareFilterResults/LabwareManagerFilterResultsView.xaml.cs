using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults
{
    /// <summary>
    /// Interaction logic for LabwareManagerFilterResultsView.xaml
    /// </summary>
    public partial class LabwareManagerFilterResultsView : QiaViewBase, ILabwareManagerFilterResultsView
    {
        public LabwareManagerFilterResultsView()
        {
            // Builds the controls declared in the XAML and attaches the Loaded handler, so without
            // this call there is no child to focus and the focus step never runs.
            this.InitializeComponent();
        }

        /// <summary>
        ///     QiaView Loaded method to set default focus on this view.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">The event data.</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Set the focus to the first focusable child.
            FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
