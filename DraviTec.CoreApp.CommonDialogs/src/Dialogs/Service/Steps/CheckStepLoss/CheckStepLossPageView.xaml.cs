namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// Interaction logic for CheckStepLossPageView.xaml.
    /// </summary>
    public partial class CheckStepLossPageView : QiaViewBase, ICheckStepLossPageView
    {
        /// <summary>
        /// Initializes a new instance of the view.
        /// </summary>
        public CheckStepLossPageView()
        {
            this.InitializeComponent();
        }

        #region Event Handlers

        /// <summary>
        /// Subscribes to the history changes of the ViewModel and focuses the first focusable child.
        /// </summary>
        /// <param name="sender">It contains the object that will call this method</param>
        /// <param name="e">It contains the event arguments that are required by this method</param>
        private void QiaViewBase_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, for example when the page is shown again, so the
            // handler is removed before it is added to keep a single subscription.
            if (this.DataContext != null)
            {
                // First, unsubscribe the handler (so that duplicate handlers are avoided).
                (this.DataContext as CheckStepLossPageViewModelBase).Controller.HistoryPath.CollectionChanged -= this.HistoryPath_CollectionChanged;
                (this.DataContext as CheckStepLossPageViewModelBase).Controller.HistoryPath.CollectionChanged += this.HistoryPath_CollectionChanged;
            }

            // Focus is given to the first focusable child each time the page is loaded.
            FocusUtilities.FindFocusableChild(this).Focus();
        }

        #endregion

        /// <summary>
        /// Scroll to bottom when the history collection changes.
        /// </summary>
        /// <param name="sender">It contains the object that will call this method</param>
        /// <param name="e">It contains the event arguments that are required by this method</param>
        private void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every change to the history, including a reset, moves the view to the newest step.
            this.itemsScrollViewer.ScrollToBottom();
        }
    }
}
