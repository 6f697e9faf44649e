/*
 * Code-behind for the pipettor head cycling page. When loaded, it hooks the view model
 * controller's history collection so that the step list scrolls to its newest entry on every
 * change, and it then moves keyboard focus to the first focusable child.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    using System.Collections.Specialized;

    /// <summary>
    /// Interaction logic for CyclePipettorHeadPageView.xaml.
    /// </summary>
    public partial class CyclePipettorHeadPageView : QiaViewBase, ICyclePipettorHeadPageView
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CyclePipettorHeadPageView"/> class.
        /// </summary>
        public CyclePipettorHeadPageView()
        {
            Ralsatra.ApplicationFramework.Foundation.Logging.Logger.Instance.TraceMethodEntry();
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods


        private void QiaViewBase_Loaded_1(object sender, System.Windows.RoutedEventArgs e)
        {
            // The handler is detached before it is attached, so repeated Loaded events (for
            // example after the view is reloaded) leave exactly one subscription. The DataContext
            // must be a CyclePipettorHeadPageViewModel, or the cast throws.
            if (this.DataContext != null)
            {
                ((CyclePipettorHeadPageViewModel)this.DataContext).Controller.HistoryPath.CollectionChanged -= this.HistoryPath_CollectionChanged;
                ((CyclePipettorHeadPageViewModel)this.DataContext).Controller.HistoryPath.CollectionChanged += this.HistoryPath_CollectionChanged;
            }

            FocusUtilities.FindFocusableChild(this).Focus();
        }

        private void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // itemsScrollViewer is the XAML-named scroll viewer, so the most recently added
            // history step stays in view.
            itemsScrollViewer.ScrollToBottom();
        }
        #endregion Methods
    }
}
