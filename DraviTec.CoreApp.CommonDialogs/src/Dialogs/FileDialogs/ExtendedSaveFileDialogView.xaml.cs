/*
 * Code-behind for a save-file dialog view that connects user input on an Xceed DataGrid of file
 * entries and a path text box to a file dialog view model. Handlers are attached when a view model
 * is assigned and detached when it is released, so each one always talks to the current view
 * model. Changes to the item list scroll the grid back to the top. An "InvalidPath" notification
 * clears the grid selection on a later dispatcher pass. Focus events, double clicks, the Enter key
 * and column header clicks are turned into view model flags, SubmitCommand calls or a rebuilt
 * two-level sort.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Ralsatra.ApplicationFramework.Presentation;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Xceed.Wpf.DataGrid;
using ComboBox = System.Windows.Controls.ComboBox;
using Label = System.Windows.Controls.Label;
using Control = System.Windows.Controls.Control;
using ScrollViewer = System.Windows.Controls.ScrollViewer;
using TextBox = System.Windows.Controls.TextBox;
using Button = System.Windows.Controls.Button;
using Image = System.Windows.Controls.Image;
using ContentPresenter = System.Windows.Controls.ContentPresenter;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs
{
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics;
	using System.Windows.Input;
	using System.Windows.Media.Animation;
	using System.Windows.Controls.Primitives;
	using System.Windows.Shapes;
	using System.Windows.Media.Effects;
	using System.Windows.Media.Media3D;
	using System.Windows.Media.TextFormatting;
	using System.Windows.Interop;
	using System.Windows.Automation;
	using System.Windows.Controls;
	using System.Windows;
	using System;
	

	public partial class ExtendedSaveFileDialogView : QiaViewBase, IExtendedSaveFileDialogView
	{
        /// <summary>
        /// Create a new instance of SaveFileDialogView
        /// </summary>
        public ExtendedSaveFileDialogView()
        {
            // InitializeComponent has to run first because the Loaded handler reads cmbLookIn,
            // which only exists once the XAML has been loaded.
            this.InitializeComponent();

            // Set the drives selection combo box to index 0
            Loaded += SaveFileDialogView_Loaded;
        }

        /// <summary>
        /// Some initialization
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveFileDialogView_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on Loaded, so the combo box's items are bound before the first entry is
            // selected.
            cmbLookIn.SelectedIndex = 0;
        }

        /// <summary>
        /// Gets the local view model 
        /// </summary>
        public ExtendedSaveFileDialogViewModel LocalViewModel
        {
            get
            {
                // Returns null rather than throwing when the assigned view model is a different
                // type, because it uses an "as" cast.
                return this.ViewModel as ExtendedSaveFileDialogViewModel;
            }
        }

        /// <summary>
        /// Add handler of ItemList to CollectionChanged event
        /// </summary>
        /// <param name="newViewModel">New view model</param>
        protected override void OnAddAllViewModelHandlers(IViewModel newViewModel)
        {
            base.OnAddAllViewModelHandlers(newViewModel);

            // Unlike LocalViewModel, this is a direct cast, so a view model that is not a
            // FileDialogViewModel throws InvalidCastException here.
            var viewModel = (FileDialogViewModel)newViewModel;
            viewModel.ItemList.CollectionChanged += ItemList_CollectionChanged;
            viewModel.PropertyChanged += ViewModel_PropertyChanged; ;

            // Paired with RemoveDoubleClickHandler in OnReleaseAllViewModelHandlers, so a replaced
            // view model no longer receives submits from this grid.
            DataGridDataRowDoubleClickEventManager.AddDoubleClickHandler(this.dagFileEntry, FileEntry_MouseDoubleClick);
        }

        /// <summary>
        /// Remove handler from previously subscribed event
        /// </summary>
        /// <param name="oldViewModel">Previous view model</param>
        protected override void OnReleaseAllViewModelHandlers(IViewModel oldViewModel)
        {
            base.OnReleaseAllViewModelHandlers(oldViewModel);

            // The handlers removed here must match the ones added in OnAddAllViewModelHandlers, or
            // the old view model stays subscribed to this view.
            var viewModel = (FileDialogViewModel)oldViewModel;
            viewModel.ItemList.CollectionChanged -= ItemList_CollectionChanged;
            viewModel.PropertyChanged -= ViewModel_PropertyChanged;

            DataGridDataRowDoubleClickEventManager.RemoveDoubleClickHandler(this.dagFileEntry, FileEntry_MouseDoubleClick);

        }

        /// <summary>
        /// Handling ViewModel Property Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name is compared as a literal string, and every other property change is
            // ignored.
            if (e.PropertyName == "InvalidPath")                
            {
                // On Invalid Path selection deselect the previous selected row
                dagFileEntry.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        // The clear is queued at ContextIdle priority, so it runs after
                        // higher-priority dispatcher work that is already pending, such as layout
                        // and data binding, and is not undone by that work.
                        dagFileEntry.SelectedIndex = -1;
                    }),
                    System.Windows.Threading.DispatcherPriority.ContextIdle, new object[0]);
            }
        }

        /// <summary>
        /// Handling ItemList_CollectionChanged event, All filtered files will be displayed from beginning
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">NotifyCollectionChangedEventArgs.</param>
        private void ItemList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The FileEntryTable hold the ObservableCollection of Files (FileEntry)
            var scrollViewer = VisualTreeUtils.GetDescendantByType(this.dagFileEntry, typeof(ScrollViewer)) as ScrollViewer;
            // The lookup returns null when the grid has no ScrollViewer in its visual tree yet,
            // for example before its template is applied; the scroll is then skipped.
            if (scrollViewer != null)
            {
                scrollViewer.ScrollToTop();
            }
        }

        private void DagFileEntry_GotFocus(object sender, RoutedEventArgs e)
        {
            var viewModel = this.ViewModel as FileDialogViewModel;
            if (viewModel != null)
            {
                // Tells the view model that the grid selection, not the typed path, is the current
                // input source; TxtEnteredPath_GotFocus resets this flag.
                viewModel.SelectedEntryHasFocus = true;
            }
        }

        private void TxtEnteredPath_GotFocus(object sender, RoutedEventArgs e)
        {
            var viewModel = this.ViewModel as FileDialogViewModel;
            if (viewModel != null)
            {
                // Setting the flag to false makes the text box the current input source again.
                viewModel.SelectedEntryHasFocus = false;
            }
        }

        /// <summary>
        /// Handling FileEntry_MouseDoubleClick event, double click on the item in the list submits the selected entry to the client
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">MouseButtonEventArgs.</param>
        private void FileEntry_MouseDoubleClick(DataGridControl sender, MouseButtonEventArgs e)
        {
            var fileDialogViewModel = this.ViewModel as FileDialogViewModel;
            if (fileDialogViewModel != null)
            {
                // The command is only executed when CanExecute allows it, and the event is marked
                // handled only in that case.
                if (fileDialogViewModel.SubmitCommand.CanExecute(FileDialogUserInputType.ByMouse))
                {
                    fileDialogViewModel.SubmitCommand.Execute(FileDialogUserInputType.ByMouse);
                    e.Handled = true;
                }
            }
        }

        private void DagFileEntry_KeyDown(object sender, KeyEventArgs e)
        {
            var fileDialogViewModel = this.ViewModel as FileDialogViewModel;
            if (fileDialogViewModel != null)
            {
                if (e.Key == Key.Enter || e.Key == Key.Return)
                {
                    // Enter follows the same submit path as a double click and passes the same
                    // ByMouse input type.
                    if (fileDialogViewModel.SubmitCommand.CanExecute(FileDialogUserInputType.ByMouse))
                    {
                        fileDialogViewModel.SubmitCommand.Execute(FileDialogUserInputType.ByMouse);
                    }
                    // The key is marked handled even when the command cannot execute, so Enter
                    // never reaches handlers further up the tree.
                    e.Handled = true;
                }
            }
        }

        private void ColumnManagerCell_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var dataGridCollectionView = this.dagFileEntry.ItemsSource as DataGridCollectionView;
            var columnManagerCell = sender as ColumnManagerCell;
            // These defaults apply when the clicked column is not sorted yet: the clicked field
            // sorts ascending and IconType sorts descending.
            ListSortDirection direction = ListSortDirection.Ascending;
            ListSortDirection parentDirection = ListSortDirection.Descending;

            // Clicks on the IconType header are ignored and not marked handled.
            if (columnManagerCell.FieldName == "IconType")
            {
                return;
            }

            int index;

            // Looks for an existing sort on the clicked field and flips both directions. For
            // example, Name ascending becomes Name descending with IconType ascending, and Name
            // descending becomes Name ascending with IconType descending.
            for (index = 0; index < dataGridCollectionView.SortDescriptions.Count; index++)
            {
                SortDescription sortDescription = dataGridCollectionView.SortDescriptions[index];

                if (columnManagerCell.FieldName == sortDescription.PropertyName)
                {

                    if (sortDescription.Direction == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                        parentDirection = ListSortDirection.Ascending;
                        break;
                    }
                    else if (sortDescription.Direction == ListSortDirection.Descending)
                    {
                        direction = ListSortDirection.Ascending;
                        parentDirection = ListSortDirection.Descending;
                        break;
                    }
                }
            }

            // Clearing the list leaves exactly two descriptions: IconType as the primary key, then
            // the clicked field, so entries stay grouped by icon type.
            dataGridCollectionView.SortDescriptions.Clear();

            dataGridCollectionView.SortDescriptions.Add(new SortDescription("IconType", parentDirection));
            dataGridCollectionView.SortDescriptions.Add(new SortDescription(columnManagerCell.FieldName, direction));

            // Set the column header as Text
            this.dagFileEntry.Columns[0].TitleTemplate = (DataTemplate)this.dagFileEntry.FindResource("ColumnHeaderAsText");
            // Marking the event handled stops the grid from running its own sort on top of this
            // one.
            e.Handled = true;
        }

        private void ColumnManagerCell_Loaded(object sender, RoutedEventArgs e)
        {
            var columnManagerCell = sender as ColumnManagerCell;

            // Only the IconType header gets its content template replaced; every other header
            // keeps its default.
            if (columnManagerCell != null && columnManagerCell.FieldName == "IconType")
            {
                // Set the column header as TextBlock with Text "Type"
                var presenter = columnManagerCell.Template.FindName("ColHeaderContentSite", columnManagerCell) as ContentPresenter;
                presenter.ContentTemplate = this.FindResource("ColumnHeaderAsText") as DataTemplate;
            }
        }
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Moves keyboard focus to the first focusable child that FocusUtilities finds in this
            // view once the view is loaded.
            FocusUtilities.FindFocusableChild(this).Focus();
        }
	}
}
