/*
 * Code-behind for the HEPA filter page. On load, it subscribes to the controller's HistoryPath
 * changes so the step list scrolls to the newest entry, and it moves keyboard focus to a focusable
 * child.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using System.Collections.Specialized;
    using System.Windows;

    public partial class HEPAFilterPageView : QiaViewBase, IHEPAFilterPageView
    {
        public HEPAFilterPageView()
        {
            this.InitializeComponent();
        }

        private void QiaViewBase_Loaded_1(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                HEPAFilterPageViewModelBase viewModel = DataContext as HEPAFilterPageViewModelBase;
                // Removing the handler before adding it keeps it attached only once when Loaded
                // fires again, for example after the view is re-added to the visual tree.
                viewModel.Controller.HistoryPath.CollectionChanged -= new NotifyCollectionChangedEventHandler(HistoryPath_CollectionChanged);
                viewModel.Controller.HistoryPath.CollectionChanged += new NotifyCollectionChangedEventHandler(HistoryPath_CollectionChanged);
            }
            FocusUtilities.FindFocusableChild(this).Focus();
        }

        private void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Each change to the path scrolls the list to its end, which keeps the latest step in
            // view.
            itemsScrollViewer.ScrollToBottom();
        }
    }
}
