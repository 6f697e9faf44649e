/*
 * The view keeps its scroll viewer at the end of the controller's HistoryPath list. On Loaded it
 * hooks that list's CollectionChanged to a handler that scrolls to the bottom, then moves focus to
 * a focusable child.
 */
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.CleaningAfterRun
{
    /// <summary>
    /// Interaction logic for CleaningAfterRunPageView.xaml
    /// </summary>
    public partial class CleaningAfterRunPageView : QiaViewBase, ICleaningAfterRunPageView
    {
        #region Constructor

        /// <summary>
        /// Constructor for CleaningAfterRunPageView
        /// </summary>
        public CleaningAfterRunPageView()
            : base()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region ViewBase Overrides

        /// <summary>
        /// The cast needs the DataContext to be a CleaningAfterRunPageViewModel. Any other type
        /// gives null and throws here.
        /// </summary>
        private void QiaViewBase_Loaded_1(object sender, RoutedEventArgs e)
        {
            if (this.DataContext != null)
            {
                (this.DataContext as CleaningAfterRunPageViewModel).Controller.HistoryPath.CollectionChanged -=
                    HistoryPath_CollectionChanged;
                (this.DataContext as CleaningAfterRunPageViewModel).Controller.HistoryPath.CollectionChanged +=
                    HistoryPath_CollectionChanged;
            }

            // The found child is focused without a check, so the view needs at least one focusable
            // descendant.
            var focaableChild = FocusUtilities.FindFocusableChild(this);

            focaableChild.Focus();
        }

        private void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every kind of change scrolls, including removals and resets.
            this.itemsScrollViewer.ScrollToBottom();
        }

        #endregion ViewBase Overrides
    }
}
