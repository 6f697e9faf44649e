/*
 * Hosts the vacuum pressure check step's view. When it loads, it hooks the view model controller's
 * HistoryPath change notifications and moves keyboard focus into the view. After that, every
 * change to that history scrolls the items list to its end.
 */
using System.Windows;
using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
    /// <summary>
    /// Interaction logic for CheckVacuumPressureView.xaml
    /// </summary>
    public partial class CheckVacuumPressureView : QiaViewBase, ICheckVacuumPressureView
    {
        /// <summary>
        /// This is the constructor of the CheckVacuumPressure view.
        /// </summary>
        public CheckVacuumPressureView()
            : base()
        {
            this.InitializeComponent();
        }

        private void QiaViewBase_Loaded_1(object sender, RoutedEventArgs e)
        {
            // The handler is removed before it is added, so one subscription remains even if
            // Loaded fires more than once, and each history change scrolls only once.
            if (this.DataContext != null)
            {
                (this.DataContext as CheckVacuumPressureViewModel).Controller.HistoryPath.CollectionChanged -= this.HistoryPath_CollectionChanged;
                (this.DataContext as CheckVacuumPressureViewModel).Controller.HistoryPath.CollectionChanged += this.HistoryPath_CollectionChanged;
            }

            FocusUtilities.FindFocusableChild(this).Focus();
        }

        private void HistoryPath_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Keeps the latest history entry visible after any change to the path.
            this.itemsScrollViewer.ScrollToBottom();
        }
    }
}
