/*
 * Code-behind for the connection check page. When the view loads, it hooks the history collection
 * of the view model's controller so that every change scrolls the item list to its bottom, keeping
 * the newest state visible. It then moves keyboard focus to a focusable child of the page.
 */
using System.Windows;
using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck
{
    public partial class ConnectionCheckPageView : IConnectionCheckPageView
    {
        #region Constructors

        public ConnectionCheckPageView()
        {
            InitializeComponent();
        }

        #endregion //Constructors

        #region Eventhandler

        private void QiaViewBase_Loaded_1(object sender, RoutedEventArgs e)
        {
            // The handler is removed before it is added because Loaded can fire more than once.
            // Without the removal, each reload would attach another handler and scroll repeatedly
            // for one change.
            if (DataContext != null)
            {
                (DataContext as ConnectionCheckPageViewModel).Controller.HistoryPath.CollectionChanged -= HistoryPath_CollectionChanged;
                (DataContext as ConnectionCheckPageViewModel).Controller.HistoryPath.CollectionChanged += HistoryPath_CollectionChanged;
            }

            FocusUtilities.FindFocusableChild(this).Focus();
        }

        private void HistoryPath_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            itemsScrollViewer.ScrollToBottom();
        }

        #endregion //Eventhandler
    }
}
