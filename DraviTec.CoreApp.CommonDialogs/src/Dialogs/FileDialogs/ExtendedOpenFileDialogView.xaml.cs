#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.ComponentModel;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Xceed.Wpf.DataGrid;

#endregion

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs
{
    /// <summary>
    /// This Extended class overrides the View corresponding to the ViewModel OpenFileDialogViewModel Define in RITA (CommonModule)
    /// because the current standard does not have an define default selection on the file view.
    /// 
    /// Interaction logic for OpenFileDialogView.xaml
    /// </summary>
    public partial class ExtendedOpenFileDialogView : IExtendedOpenFileDialogView
    {
        #region Constructors

        /// <summary>
        /// Constructor for OpenFileDialogView
        /// </summary>
        public ExtendedOpenFileDialogView()
        {
            this.InitializeComponent();

            // The first selection and the focus wait for Loaded, because the controls are not
            // ready to take them in the constructor.
            this.Loaded += this.OpenFileDialogView_Loaded;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Adds all property changed handlers to viewModel for ProxyView
        /// </summary>
        /// <param name="newViewModel"></param>
        protected override void OnAddAllViewModelHandlers(IViewModel newViewModel)
        {
            // The base handlers are added first, then this view's own subscriptions are layered on
            // top.
            base.OnAddAllViewModelHandlers(newViewModel);

            // The cast throws InvalidCastException if the view model is not a FileDialogViewModel.
            FileDialogViewModel viewModel = (FileDialogViewModel)newViewModel;

            viewModel.ItemList.CollectionChanged += this.ItemList_CollectionChanged;
            viewModel.PropertyChanged += this.ViewModel_PropertyChanged;

            // Add double click handler on the file entry control so we can perform a submit command automatically instead of having to click OK button.
            DataGridDataRowDoubleClickEventManager.AddDoubleClickHandler(this.dagFileEntry, this.DagFileEntry_MouseDoubleClick);
        }

        
        /// <summary>
        /// Release all PropertyChanged Handlers on ProxyViewModel from ProxyView
        /// </summary>
        /// <param name="oldViewModel"></param>
        protected override void OnReleaseAllViewModelHandlers(IViewModel oldViewModel)
        {
            // The base release runs before the view-specific handlers are removed.
            base.OnReleaseAllViewModelHandlers(oldViewModel);

            FileDialogViewModel viewModel = (FileDialogViewModel)oldViewModel;

            // These removals mirror the subscriptions in OnAddAllViewModelHandlers. Without them
            // the old view model keeps a reference to this view and keeps raising events into it.
            viewModel.ItemList.CollectionChanged -= this.ItemList_CollectionChanged;
            viewModel.PropertyChanged -= this.ViewModel_PropertyChanged;

            DataGridDataRowDoubleClickEventManager.RemoveDoubleClickHandler(this.dagFileEntry, this.DagFileEntry_MouseDoubleClick);
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Sets the default selection on the DataGrid to the first item it the list.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event</param>
        private void OpenFileDialogView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Select the first item from the combo box
            this.cmbLookIn.SelectedIndex = 0;

            // It was requested to have the focus on the listbox when the user opens the file dialog
            this.dagFileEntry.Focus();
        }
       

        /// <summary>
        /// The DataGridControl scroll bar keeps resetting, so we have to force it back to the top after the UI is done processing.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event</param>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The name is compared as a literal string and must match the view model's property
            // name exactly.
            if (e.PropertyName == "SortDescriptions")
            {
                FileDialogViewModel viewModel = (FileDialogViewModel)this.ViewModel;
                // ContextIdle priority defers the reset until layout, rendering and input work
                // have finished, so it runs after the grid has rebuilt its rows for the new sort
                // order. The view model is read here, before the deferred call, rather than inside
                // it.
                this.dagFileEntry.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Select the first item in the sorted list
                    this.dagFileEntry.CurrentItem = viewModel.ItemList.FirstOrDefault();
                    // CurrentItem puts the current row on the first sorted item while
                    // SelectedIndex -1 leaves nothing selected. On an empty list FirstOrDefault
                    // gives null, so there is no current item.
                    this.dagFileEntry.SelectedIndex = -1;
                }), System.Windows.Threading.DispatcherPriority.ContextIdle, null);
            }
        }


        /// <summary>
        /// The DataGrid control scrollbar keeps resetting, so we have to force it back to the top.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event</param>
        private void ItemList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // This takes the first ScrollViewer found under the grid. It is null until the grid's
            // template has been applied.
            System.Windows.Controls.ScrollViewer visual = this.dagFileEntry.GetDescendantByType(typeof(System.Windows.Controls.ScrollViewer)) as System.Windows.Controls.ScrollViewer;

            if (visual != null)
            {
                visual.ScrollToTop();
            }
        }

        /// <summary>
        /// Handles the GotFocus event of the DataGrid. There are two text boxes which contain a path/ability to enter a path
        /// This function is used to determine, which one is the active one.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event</param>
        private void DagFileEntry_GotFocus(object sender, RoutedEventArgs e)
        {
            FileDialogViewModel viewModel = base.ViewModel as FileDialogViewModel;

            if (viewModel != null)
            {
                // This flag tells the view model which of the two path sources is active: the grid
                // here, the text box when it is false.
                viewModel.SelectedEntryHasFocus = true;
            }
        }

        /// <summary>
        /// Handles the GotFocus event of the text box. There are two text boxes which contain a path/ability to enter a path
        /// This function is used to determine, which one is the active one.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event</param>
        private void TxtEnteredPath_GotFocus(object sender, RoutedEventArgs e)
        {
            FileDialogViewModel viewModel = base.ViewModel as FileDialogViewModel;

            if (viewModel != null)
            {
                // This is the counterpart of DagFileEntry_GotFocus: the typed path becomes the
                // active source.
                viewModel.SelectedEntryHasFocus = false;
            }
        }
        /// <summary>
        /// [FR 137467] Open button on the "Select Blank Upload Name" screen is disabled and would not allow the user to submit.
        /// This allows for the double click to submit as well.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event</param>
        private void DagFileEntry_MouseDoubleClick(DataGridControl sender, MouseButtonEventArgs e)
        {
            FileDialogViewModel viewModel = base.ViewModel as FileDialogViewModel;
            // CanExecute is checked first, so a double click does nothing while submit is
            // disabled.
            if ((viewModel != null) && (viewModel.SubmitCommand.CanExecute(FileDialogUserInputType.None)))
            {
                viewModel.SubmitCommand.Execute(FileDialogUserInputType.None);
            }
        }


        /// <summary>
        /// Key Down event handler for the file DataGrid.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event</param>
        private void DagFileEntry_KeyDown(object sender, KeyEventArgs e)
        {
            FileDialogViewModel viewModel = base.ViewModel as FileDialogViewModel;
            if ((viewModel != null) && ((e.Key == System.Windows.Input.Key.Return)
                || (e.Key == System.Windows.Input.Key.Return)))
                {
                    if (viewModel.SubmitCommand.CanExecute(FileDialogUserInputType.None))
                    {
                        viewModel.SubmitCommand.Execute(FileDialogUserInputType.None);
                    }

                    // Return is marked handled even when submit cannot run, so the grid does not
                    // act on the key itself.
                    e.Handled = true;
                }
            }

        
         /// <summary>
        /// Occurs when the column manager cell is clicked. Sorts ascending, descending, or no sort.
         /// This aggregates another sort column so that there is no sorting issue with duplicate values in the
         /// selected sort column.
         /// </summary>
         /// <param name="sender">The sender</param>
         /// <param name="e">The event</param>
        private void ColumnManagerCell_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // We only want to do this if the left mouse button is pressed.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                // get the sort descriptions and the column cell.
                DataGridCollectionView collectionView =
                    this.dagFileEntry.ItemsSource as DataGridCollectionView;
                
                ColumnManagerCell columnCell = sender as ColumnManagerCell;
                // These defaults apply when the clicked column is not among the current sort
                // descriptions.
                ListSortDirection sortDirection = ListSortDirection.Ascending;
                ListSortDirection aggregateSortDirection = ListSortDirection.Descending;

                // We don't do any aggregate sorting on the "Type" column as the serIcon's 
                // HasPriority and Priority values don't match up in a way that allows for selecting
                // by aggregate sorting. Thus, we allow for a reverse sort only on the "Type" column title.
                if (columnCell.FieldName == "Type")
                {
                    // The event is left unhandled here, so the grid's own click sorting handles
                    // the Type column.
                    return;
                }

                // We're only interested in the column manager cell that has been clicked, not 
                // it's sorted column cell.
                foreach (SortDescription sort in collectionView.SortDescriptions)
                {
                    // We're interested in the sort description that corresponds to the column manager cell
                    // that has been clicked.
                    if (columnCell.FieldName == sort.PropertyName)
                    {
                        // The user is clicking on this column, now decide whether to make it ascending
                        // or descending.
                        if (sort.Direction == System.ComponentModel.ListSortDirection.Ascending)
                        {
                            // Each click on a sorted column flips both its direction and the Type
                            // direction, so the two always stay opposite.
                            sortDirection = ListSortDirection.Descending;
                            aggregateSortDirection = ListSortDirection.Ascending;
                        }
                        else if (sort.Direction == System.ComponentModel.ListSortDirection.Descending)
                        {
                            sortDirection = ListSortDirection.Ascending;
                            aggregateSortDirection = ListSortDirection.Descending;
                        }

                        // we found the column we're looking for, no need to check anymore
                        break;
                    }
                } 

                // Now that we know what we want, we need to clear the sorts and add our aggregate and
                // new clicked sort
                collectionView.SortDescriptions.Clear();
                // "Type" is always the primary sort and the clicked column the secondary one, in
                // the opposite direction. A column sorted Ascending becomes Descending with Type
                // Ascending. A column not yet sorted becomes Ascending with Type Descending.
                collectionView.SortDescriptions.Add(new SortDescription("Type", aggregateSortDirection));
                // All sorts were cleared just above, so only these two descriptions remain and any
                // earlier secondary column is dropped.
                collectionView.SortDescriptions.Add(new SortDescription(columnCell.FieldName, sortDirection));

                // Now that we have the sorting correct, update the "Type" column's title field
                // so that it matches with the aggregated sort we've done above.
                this.dagFileEntry.Columns[0].TitleTemplate = (DataTemplate)this.dagFileEntry.FindResource("TypeColumnTemplate");
                
                // mark as handled so no others called
                e.Handled = true;
            }
        }

        /// <summary>Handle the "Loaded" event for the CellContentPresenter; if it's the "Type" column, then
        /// change the component that makes up the column to a unique one in our project.</summary>
        /// <param name="sender">The sent event</param>
        /// <param name="e">The event arguments.</param>
        private void ColumnManagerCell_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ColumnManagerCell cell = sender as ColumnManagerCell;
            if (cell != null)
            {
                if (cell.FieldName == "Type")
                {
                    // The named part is looked up inside the cell's applied template and replaced
                    // with the project's TypeColumnTemplate.
                    ContentPresenter controlPresenter =
                        cell.Template.FindName("PART_CellContentPresenter", cell) as ContentPresenter;

                    // Switch out the content template for a custom one to this project.
                    controlPresenter.ContentTemplate = this.FindResource("TypeColumnTemplate") as DataTemplate;
                }
            }
        }


        /// <summary>
        /// We need this method in order to set the focus to the first focusable child.
        /// It is not put into the XAML as a Trigger.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event</param>
        private void QiaViewBase_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Set focus to the first focusable child
            FocusUtilities.FindFocusableChild(this).Focus();
        }

        #endregion
    }

}
