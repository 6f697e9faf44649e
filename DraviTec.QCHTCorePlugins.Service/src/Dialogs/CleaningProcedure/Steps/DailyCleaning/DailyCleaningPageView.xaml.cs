using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using static DraviTec.QCHTCorePlugins.Service.Resources.LogMessages;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Utility;

#if CODE_ANALYSIS
using MessageKeys = DraviTec.QCHTCorePlugins.Service.Resources.LogMessages.MessageKeys;
#endif

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    /// <summary>
    /// Interaction logic for DailyCleaningPageView.xaml
    /// </summary>
    public partial class DailyCleaningPageView : IDailyCleaningPageView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DailyCleaningPageView()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        /// <summary>
        /// Event handler for evaluating the HistoryPath property in the Daily Cleaning Controller object for CollectionChanged events.  Adjust scrollbar to bottom when new states are added to the HistoryPath list.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">Event args</param>
        private void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            itemsScrollViewer.ScrollToBottom();
        }

#if CODE_ANALYSIS
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used in XAML.")]
#endif
        private void QiaViewBase_Loaded_1(object sender, System.Windows.RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                (DataContext as DailyCleaningPageViewModel).Controller.HistoryPath.CollectionChanged -= HistoryPath_CollectionChanged;
                (DataContext as DailyCleaningPageViewModel).Controller.HistoryPath.CollectionChanged += HistoryPath_CollectionChanged;
            }

            Ralsatra.ApplicationFramework.Presentation.Utility.FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
