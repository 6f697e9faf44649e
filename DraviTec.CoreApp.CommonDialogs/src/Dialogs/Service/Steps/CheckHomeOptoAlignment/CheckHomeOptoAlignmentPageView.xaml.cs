using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using DraviTec.CoreApp.Infrastructure.Utility;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
    /// <summary>
    /// View representation of CheckHomeOptoAlignmentPage.
    /// </summary>
    public partial class CheckHomeOptoAlignmentPageView : QiaViewBase, ICheckHomeOptoAlignmentPageView
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckHomeOptoAlignmentPageView" /> class.
        /// </summary>
        public CheckHomeOptoAlignmentPageView()
        {
            InitializeComponent();
        }

        #endregion Constructors

        /// <summary>
        /// Handles the Loaded event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void QiaViewBase_Loaded_1(object sender, RoutedEventArgs e)
        {
            // The handler is removed before it is added so that repeated Loaded events, which fire
            // on each screen change, leave exactly one subscription instead of stacking
            // duplicates.
            if (DataContext != null)
            {
                // wenn das ViewModel das dataContext ist, wird jedesmal beim Wechsel der Screeens
                // der EventHandler erstellt - ohne dieses vorher zu lösen.
                (DataContext as CheckHomeOptoAlignmentPageViewModelBase).Controller.HistoryPath.CollectionChanged -= HistoryPath_CollectionChanged;
                (DataContext as CheckHomeOptoAlignmentPageViewModelBase).Controller.HistoryPath.CollectionChanged += HistoryPath_CollectionChanged;
            }

            // Gives keyboard focus to the first focusable child each time the page is shown.
            FocusUtilities.FindFocusableChild(this).Focus();
        }

        /// <summary>
        /// Keeps the newest visited step in view whenever the history grows or changes.
        /// </summary>
        private void HistoryPath_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            itemsScrollViewer.ScrollToBottom();
        }
    }
}
