using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

using Xceed.Wpf.DataGrid;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    public partial class SaveFileDialogView : MitavikViewBase, ISaveFileDialogView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveFileDialogView"/> class.
        /// </summary>
        public SaveFileDialogView()
        {
            this.InitializeComponent();

            this.Loaded += this.SaveFileDialogView_Loaded;
        }

        #region Event handlers

        /// <summary>
        /// SaveFileDialogView_Loaded method handles the Loaded event of the view
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SaveFileDialogView_Loaded(object sender, RoutedEventArgs e)
        {
            // Selects the first Look In entry once the view has loaded, so the dialog opens on
            // that location.
            this.cmbLookIn.SelectedIndex = 0;
        }

        #endregion

        #region Overridable Methods in MitavikViewBase

        /// <summary>
        /// Override the OnAddAllViewModelHandlers method to attach the handlers of the new ViewModel.
        /// Note that this function is called by the MitavikViewBase class, which already does the detach logic for the older ViewModel.
        /// </summary>
        /// <param name="newViewModel"></param>
        protected override void OnAddAllViewModelHandlers(IViewModel newViewModel) 
        {
            // The base call comes first; the view model is cast to FileDialogViewModel, so any
            // other type throws here.
            base.OnAddAllViewModelHandlers(newViewModel);

            var vm = (FileDialogViewModel)newViewModel;

            vm.ItemList.CollectionChanged += this.ItemList_CollectionChanged;

            vm.PropertyChanged += this.ViewModel_PropertyChanged;

            // Double-click goes through the event manager instead of a direct subscription and is
            // removed again in OnReleaseAllViewModelHandlers.
            DataGridDataRowDoubleClickEventManager.AddDoubleClickHandler(this.dagFileEntry, this.FileEntry_MouseDoubleClick);
        }

        /// <summary>
        /// detach the all event handler
        /// </summary>
        /// <param name="oldViewModel"></param>
        protected override void OnReleaseAllViewModelHandlers(IViewModel oldViewModel)
        {
            base.OnReleaseAllViewModelHandlers(oldViewModel);

            var vm = (FileDialogViewModel)oldViewModel;

            // Must mirror every subscription in OnAddAllViewModelHandlers, or a replaced view
            // model would keep this view alive and still raise its handlers.
            vm.ItemList.CollectionChanged -= this.ItemList_CollectionChanged;

            vm.PropertyChanged -= this.ViewModel_PropertyChanged;

            DataGridDataRowDoubleClickEventManager.RemoveDoubleClickHandler(this.dagFileEntry, this.FileEntry_MouseDoubleClick);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles PropertyChanged event of the ViewModel.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentPath")
            {
                var dialogVm = (FileDialogViewModel)this.ViewModel;

                // Clearing the selection is deferred to ContextIdle so it runs after the grid has
                // rebuilt its rows for the new path; run at once, the grid could restore a
                // selection afterwards.
                this.dagFileEntry.Dispatcher.BeginInvoke(
                    (Action)(() =>
                        {
                            this.dagFileEntry.SelectedIndex = -1;
                        }), 
                    DispatcherPriority.ContextIdle);
            }
        } 

        /// <summary>
        /// Handles CollectionChanged event of the ViewModel.ItemList.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">NotifyCollectionChangedEventArgs</param>
        private void ItemList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the item list, including a reset when the folder changes, scrolls the
            // grid back to the top. The lookup returns null until the grid template has produced
            // its ScrollViewer.
            var scrollViewer = VisualTreeUtils.GetDescendantByType(this.dagFileEntry, typeof(System.Windows.Controls.ScrollViewer)) as System.Windows.Controls.ScrollViewer;

            if (scrollViewer != null)
            {
                scrollViewer.ScrollToTop();
            }
        }
        
        /// <summary>
        /// Handles the GotFocus event of the dagFileEntry data grid.
        /// This marks the selected entry as having the focus.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void DagFileEntry_GotFocus(object sender, RoutedEventArgs e)
        {
            var vm = this.ViewModel as FileDialogViewModel;

            if (vm != null)
            {
                // This flag tells the view model whether a submit refers to the grid selection or
                // to the typed path.
                vm.SelectedEntryHasFocus = true;
            }
        }

        /// <summary>
        /// Handles the GotFocus event of the path text boxes.
        /// This marks the selected entry as not having the focus.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void TxtEnteredPath_GotFocus(object sender, RoutedEventArgs e)
        {
            var vm = this.ViewModel as FileDialogViewModel;

            if (vm != null)
            {
                // Both path text boxes share this handler, so focus in either switches the submit
                // source back to the typed text.
                vm.SelectedEntryHasFocus = false;
            }
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the dagFileEntry data grid.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void FileEntry_MouseDoubleClick(DataGridControl sender, MouseButtonEventArgs e)
        {
            var vm = this.ViewModel as FileDialogViewModel;

            if (vm != null && vm.SubmitCommand.CanExecute(FileDialogUserInputType.Selection))
            {
                vm.SubmitCommand.Execute(FileDialogUserInputType.Selection);

                // Only a double-click that actually submits is marked handled; otherwise the grid
                // handles it normally.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the PreviewKeyDown event of the dagFileEntry data grid.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">KeyEventArgs</param>
        private void DagFileEntry_KeyDown(object sender, KeyEventArgs e)
        {
            var vm = this.ViewModel as FileDialogViewModel;

            if (vm != null)
            {
                if (e.Key == Key.Enter || e.Key == Key.Return)
                {
                    if (vm.SubmitCommand.CanExecute(FileDialogUserInputType.Selection))
                    {
                        vm.SubmitCommand.Execute(FileDialogUserInputType.Selection);
                    }

                    // Enter is swallowed even when submit cannot run, so the grid never applies
                    // its own Enter behaviour.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the ColumnManagerCell
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void ColumnManagerCell_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var dataGridCollection = this.dagFileEntry.ItemsSource as DataGridCollectionView;
            var headerCell = sender as ColumnManagerCell;

            var sortDirection = ListSortDirection.Ascending;
            var secondarySortDirection = ListSortDirection.Descending;

            // The ItemType column is the grouping key, so clicking its header never re-sorts; it
            // stays the fixed primary sort added below.
            if (headerCell.FieldName == "ItemType")
            {
                return;
            }

            // Finds the clicked column's current direction and flips it; a column not yet sorted
            // starts Ascending. Example: Name sorted Ascending becomes Descending, and ItemType
            // becomes Ascending.
            for (int i = 0; i < dataGridCollection.SortDescriptions.Count; i++)
            {
                var sd = dataGridCollection.SortDescriptions[i];

                if (headerCell.FieldName == sd.PropertyName)
                {
                    if (sd.Direction == System.ComponentModel.ListSortDirection.Descending)
                    {
                        sortDirection = System.ComponentModel.ListSortDirection.Ascending;
                        secondarySortDirection = System.ComponentModel.ListSortDirection.Descending;
                        break;
                    }
                    else if (sd.Direction == System.ComponentModel.ListSortDirection.Ascending)
                    {
                        sortDirection = System.ComponentModel.ListSortDirection.Descending;
                        secondarySortDirection = System.ComponentModel.ListSortDirection.Ascending;
                        break;
                    }
                }
            }

            // Sorts are rebuilt from scratch so only two descriptions ever exist: ItemType first,
            // then the clicked column. This keeps folders grouped apart from files under any
            // column sort.
            dataGridCollection.SortDescriptions.Clear();

            // ItemType always takes the direction opposite to the clicked column, so the
            // folder/file grouping order swaps each time the column direction flips.
            dataGridCollection.SortDescriptions.Add(new System.ComponentModel.SortDescription("ItemType", secondarySortDirection));

            dataGridCollection.SortDescriptions.Add(new System.ComponentModel.SortDescription(headerCell.FieldName, sortDirection));

            // Reassigns the glyph template on the first column after the sort change, so its
            // header keeps the custom glyph.
            this.dagFileEntry.Columns[0].TitleTemplate = (DataTemplate)this.dagFileEntry.FindResource("itemColumnGlyphTemplate");

            // Marks the click handled so the grid's built-in header sorting does not run and
            // overwrite the sort descriptions just set.
            e.Handled = true;
        }

        private void ColumnManagerCell_Loaded(object sender, RoutedEventArgs e)
        {
            var headerCell = sender as ColumnManagerCell;

            // Only the ItemType header gets the custom content template in place of its sort
            // glyph.
            if (headerCell != null && headerCell.FieldName == "ItemType")
            {
                var sortGlyphPresenter = headerCell.Template.FindName("sortGlyphPresenter", headerCell) as System.Windows.Controls.ContentPresenter;

                sortGlyphPresenter.ContentTemplate = this.FindResource("columnManagerContentTemplate") as DataTemplate;
            }
        }

        #endregion
    }
}
