namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    using CommonServiceLocator;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using Xceed.Wpf.DataGrid;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;

    /// <summary>
    /// Interaction logic for SampleDialogView.xaml
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "CN : All types required for implementation of required functionality")]
    public partial class SampleDialogView : QiaViewBase, ISampleDialogView
    {
        #region Fields

        /// <summary>
        /// Field to check whether Auto Id Generation is enabled
        /// </summary>
        private bool isAutoGenerateIdsEnabled;

        /// <summary>
        /// Field to hold the copy of Plate Selection Object.
        /// </summary>
        private PlateSelectionTO plateSelectionCopy;

        /// <summary>
        /// Field to hold the number of samples in the current sample list.
        /// </summary>
        private int count;

        #endregion

        #region Properties

        public bool IsAutoGenerateIdsEnabled
        {
            get 
            {
                return this.isAutoGenerateIdsEnabled; 
            }

            set
            {
                if (this.isAutoGenerateIdsEnabled != value)
                {
                    this.isAutoGenerateIdsEnabled = value;
                }
            }
        }
        
        /// <summary>
        /// Set on load from the grid template part "PART_Scroll".
        /// </summary>
        private ScrollViewer mwlsgGrid;               

        // Dictionary to hold the row to selected cell(s) in the row.
        private Dictionary<int, List<string>> rowToSelectedCell;

        // Flag to indicate mouse right button clicked.
        bool mouseRightButtonClicked = false;

        // Index of first selected Sample cell.
        int firstSelectedTestSampleCell = 0;

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleDialogView"/> class.
        /// </summary>
        public SampleDialogView()
        {
            // Starts empty; the row keys are created when the grid loads.
            this.rowToSelectedCell = new Dictionary<int, List<string>>();
            // Automatic ID generation is on by default.
            this.isAutoGenerateIdsEnabled = true;
            this.InitializeComponent();
            
        }
        #endregion

        #region Methods

        #region Help Methods

        private SampleDialogViewModel ViewModel
        {
            // The base view model must be a SampleDialogViewModel; any other type throws
            // InvalidCastException.
            get { return (SampleDialogViewModel)base.ViewModel; }
        }

        #region Commands        
        private void CopyCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Only rows with a selected Name cell count here. CopyToClipboard then checks the rows
            // and columns of the whole selection again.
            if (this.CheckContiguousTestSamples("Name"))
            {
                // The command can come from the context menu, whose sender is not the grid, so the
                // grid field is used instead.
                if (sender is DataGridControl == false)
                {
                    this.CopyToClipboard(dgWorklistSamples);
                }
                else
                {
                    this.CopyToClipboard(sender);
                }
            }
            else
            {
                RalsatraMessage message = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Error_CopyAdjacent);
                ServiceLocator.Current.GetInstance<IErrorDialogViewModel>().ShowError(message, QIACubeHT.Resources.Messages.Error);
            }
        }

        /// <summary>
        /// Copy to clip board.
        /// </summary>
        /// <param name="sender">Object of DataGrid.</param>
        private void CopyToClipboard(object sender)
        {
            DataGridControl gridControl = sender as DataGridControl;

            // Refreshes rowToSelectedCell from the grid first, so the copy reflects the selection
            // as it is now.
            this.GetAllSelectedItems();

            List<int> numberOfSelectedRows = this.rowToSelectedCell.Where(id => id.Value.Count > 0).Select(id => id.Key).ToList();

            // Check whether the selection made in DataGrid is contiguous.
            bool isSelectionValid = this.CheckContiguousSelection(numberOfSelectedRows);
            if (!isSelectionValid)
            {
                this.ShowErrorDialog();
                return;
            }

            // Prepare the tab delimited string from selected rows.
            StringBuilder builder = new StringBuilder();

            // Fetch the selected cells.
            var selectedCells = from KeyValuePair<int, List<string>> rows in this.rowToSelectedCell
                                where rows.Value.Count > 0
                                select new { rows }
                         into s
                                select new
                                {
                                    RowIndex = s.rows.Key,
                                    Fields = s.rows.Value.Count,
                                    SelectedCellNames = s.rows.Value
                                };

            // One line per selected row in key order, which is row order because the keys are
            // added as 0..Count-1. Example: rows named S4 and S5 with descriptions d4 and d5 give
            // "S4\td4\r\nS5\td5".
            foreach (var rows in selectedCells)
            {
                // The dictionary key is used as an index into SampleList, so the keys must match
                // sample positions.
                SampleTO sampleTO = this.ViewModel.PlateSelectionTO.SampleList[rows.RowIndex];

                var sampleData = this.CopyMultipleTubeBasedRows(gridControl, sampleTO, rows.SelectedCellNames);
                builder.Append(sampleData + "\r\n");
            }

            // For replacing the last linebreak with empty string so that no empty row is copied in clipboard.  
            string clipboardContent = builder.ToString();
            // Every line ended with "\r\n", so the last two characters are that terminator. With
            // no selected rows the text is empty and the clipboard is left unchanged.
            if (clipboardContent.Length > 1)
            {
                Clipboard.SetText(clipboardContent.Remove(clipboardContent.Length - 2, 2));
            }
        }

        /// <summary>
        /// Copy multiple tube based rows.
        /// </summary>
        /// <param name="gridControl">DataGrid object.</param>
        /// <param name="sample">Sample object.</param>
        /// <param name="selectedFields">Selected cell object.</param>
        /// <returns>Tab delimited string.</returns>
        private string CopyMultipleTubeBasedRows(DataGridControl gridControl, SampleTO sample, List<string> selectedFields)
        {
            StringBuilder builder = new StringBuilder();
            DataRow dataRow = gridControl.GetContainerFromItem(sample) as DataRow;

            string[] fields = new string[4] { sample.WellPosition.ToString(), sample.Name, string.Empty, sample.Description };
            string visibleFieldsString = string.Empty;
            foreach (Cell cell in dataRow.Cells)
            {
                // Only the Name cell produces output, and it always writes the name and the
                // description separated by a tab, whether or not Description is selected. A row
                // whose Name cell is not selected yields an empty string.
                if (selectedFields.Contains(cell.FieldName) && cell.FieldName == "Name")
                {
                    visibleFieldsString += fields[1] + "\t" + fields[3];
                }
            }

            builder.Append(visibleFieldsString + "\r\n");

            // For replacing the last linebreak with empty string so that no empty row is copied in clipboard
            string clipboardContent = builder.ToString();
            // Removes the "\r\n" appended above, so the caller receives the bare line.
            return clipboardContent.Remove(clipboardContent.Length - 2, 2);
        }

        /// <summary>
        /// Method to show dialog if there is an error.
        /// </summary>
        private void ShowErrorDialog()
        {
            RalsatraMessage message = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Error_CopyAdjacent);
            ServiceLocator.Current.GetInstance<IErrorDialogViewModel>().ShowError(message, QIACubeHT.Resources.Messages.Error);
        }

        /// <summary>
        /// Checks whether all the rows and columns selected are contiguous in nature.
        /// </summary>
        /// <param name="numberOfSelectedRows">The contiguous selected rows in DataGrid.</param>
        /// <returns>True if the selection is contiguous.</returns>
        private bool CheckContiguousSelection(List<int> numberOfSelectedRows)
        {
            // Check for the contiguous selection in rows.
            bool isContiguous = this.CheckContiguousRows(numberOfSelectedRows);

            // If row selection is not continuous, return false
            if (!isContiguous)
            {
                return false;
            }

            // Check for contiguous selection in columns. 
            bool isContiguousColumnSelected = this.CheckContiguousCells();

            // is Column selection is not continuous, return false
            if (!isContiguousColumnSelected)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks whether the cells selected are contiguous or not.
        /// </summary>
        /// <returns>False if not adjacent.</returns>
        private bool CheckContiguousCells()
        {
            // Within each row that has a container, the selected cells' column indexes, taken in
            // cell order, must each be one more than the last. For example, 0,1 passes and 0,2
            // fails. Rows with zero or one selected cell pass. A failing row makes the result
            // false without stopping the scan of later rows.
            bool isContiguous = true;
            foreach (var item in this.dgWorklistSamples.Items)
            {
                List<int> numberOfSelectedCells = new List<int>();

                DataRow dataRow = this.dgWorklistSamples.GetContainerFromItem(item) as DataRow;

                if (dataRow != null)
                {
                    // Get the total number of selected entries.
                    for (int cellIndex = 0; cellIndex < dataRow.Cells.Count; cellIndex++)
                    {
                        if (dataRow.Cells[cellIndex].IsSelected)
                        {
                            numberOfSelectedCells.Add(dataRow.Cells[cellIndex].ParentColumn.Index);
                        }
                    }

                    // Check whether the selected entries are contiguous.
                    if (numberOfSelectedCells.Count > 1)
                    {
                        // One selected cell check is contigious.
                        this.firstSelectedTestSampleCell = numberOfSelectedCells[0];
                        // firstSelectedTestSampleCell holds the previous index. It is reset from
                        // each row's first entry before that row is compared.
                        for (int cellNumber = 1; cellNumber < numberOfSelectedCells.Count; cellNumber++)
                        {
                            // Check the cells are adjacent.
                            if (numberOfSelectedCells[cellNumber] != this.firstSelectedTestSampleCell + 1)
                            {
                                isContiguous = false;
                                break;
                            }

                            // Set a flag to indicate the adjacent column.
                            this.firstSelectedTestSampleCell = numberOfSelectedCells[cellNumber];
                        }
                    }
                }
            }

            return isContiguous;
        }

        /// <summary>
        /// Checks whether contiguous rows selected.
        /// </summary>
        /// <param name="numberOfSelectedSampleIdKeys">Number of selected rows.</param>
        /// <returns>True if contiguous.</returns>
        private bool CheckContiguousRows(List<int> numberOfSelectedSampleIdKeys)
        {
            // Check whether the selected entries are contiguous.
            numberOfSelectedSampleIdKeys.Sort();

            // The list is sorted in place, so the caller's list is reordered. After sorting, each
            // key must be one more than the one before: 3,4,5 is contiguous, 3,5 is not. An empty
            // or single-entry list counts as contiguous.
            int indexOfFirstSample = 0;
            bool isContiguous = true;
            if (numberOfSelectedSampleIdKeys.Count > 1)
            {
                indexOfFirstSample = numberOfSelectedSampleIdKeys[0];

                for (int index = 1; index < numberOfSelectedSampleIdKeys.Count; index++)
                {
                    // Check the rows are adjacent.
                    if (numberOfSelectedSampleIdKeys[index] != indexOfFirstSample + 1)
                    {
                        isContiguous = false;

                        break;
                    }

                    // Set a flag to indicate the adjacent rows.
                    indexOfFirstSample = numberOfSelectedSampleIdKeys[index];
                }
            }

            return isContiguous;
        }

        #endregion

        #region Events
        private void DgWorklistSamples_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            if (this.ViewModel == null)
            {
                return;
            }

            // no selection changed needed when no items are shown
            if (this.dgWorklistSamples.Items.Count == 0)
            {
                return;
            }

            // Check part for the input Plate Widget
            // the last clicked cells on the high density grid
            if (this.dgWorklistSamples.CurrentColumn != null)
            {
                int startColumnIndex = 0;
                // The range starts from the current item's well column. With no current sample
                // both ends start at 0.
                int lastColumnIndex = (this.dgWorklistSamples.CurrentItem as SampleTO) == null ? 0 : ((SampleTO)this.dgWorklistSamples.CurrentItem).WellPosition.Column;
                startColumnIndex = lastColumnIndex;

                // The equality test means only Shift on its own extends the range. Shift combined
                // with Ctrl or Alt is treated as a plain click.
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    // With Shift, the anchor is the first item of the first selected range.
                    // Example: an anchor sample in well column 2 and a current sample in column 5
                    // select columns 2 through 5.
                    int firstIndex = this.dgWorklistSamples.SelectedCellRanges[0].ItemRange.StartIndex;
                    startColumnIndex = ((SampleTO)this.dgWorklistSamples.Items[firstIndex]).WellPosition.Column;
                }

                // Swap to get row or column selection order right
                if (startColumnIndex > lastColumnIndex)
                {
                    // After the swap, start is not greater than last, so the ascending loop below
                    // covers the range.
                    int swamp = startColumnIndex;
                    startColumnIndex = lastColumnIndex;
                    lastColumnIndex = swamp;
                }
                
                // All flags are cleared even after a right click, in which case none are set again
                // below.
                for (int i = 0; i < this.dgWorklistSamples.Items.Count; i++)
                {
                    ((SampleTO)this.dgWorklistSamples.Items[i]).IsWorklistSampleSelected = false;
                }
                
                // Set new selection on the input grid according to the changed selection on the plate grid
                if (!this.mouseRightButtonClicked)
                {
                    // Don't react on selectionchanged event of the input grid.
                    this.dgWorklistSamples.SelectionChanged -= this.DgWorklistSamples_SelectionChanged;

                    // Every sample whose well column lies in start..last gets its whole row
                    // selected, so clicking one cell selects the full plate column. Adding
                    // SelectedCellRanges raises SelectionChanged, which is why the handler is
                    // detached around this loop.
                    for (int i = startColumnIndex; i <= lastColumnIndex; i++)
                    {
                        this.SetColumnSelectionOnInputGrid(i);
                    }

                    // Reattached only after all ranges are added, so none of them passed through
                    // this method.
                    this.dgWorklistSamples.SelectionChanged += this.DgWorklistSamples_SelectionChanged;
                }
            }

            // Skipped while the view model is in Error state or its sample list is changing,
            // leaving rowToSelectedCell as it was.
            if (this.ViewModel != null && this.ViewModel.State != ViewModelState.Error && !this.ViewModel.IsSampleListChanging)
            {
                GetAllSelectedItems();
            }
        }

        /// <summary>
        /// Method to select cell based on column.
        /// </summary>
        /// <param name="columnIndex">Index of column.</param>
        private void SetColumnSelectionOnInputGrid(int columnIndex)
        {
            int totalNumberOfItems = 0;
            int rowIndex = 0;
            totalNumberOfItems = this.dgWorklistSamples.Columns.Count;

            // rowIndex counts positions in SampleList and is used as the grid item index. The grid
            // must therefore show the samples in SampleList order.
            foreach (SampleTO item in this.ViewModel.PlateSelectionTO.SampleList)
            {
                int positionInPlate = item.WellPosition.Column;
                if (positionInPlate == columnIndex)
                {
                    // Selects row rowIndex from column 0 across all columns.
                    this.dgWorklistSamples.SelectedCellRanges.Add(new SelectionCellRange(rowIndex, 0, rowIndex, totalNumberOfItems));
                    SampleTO worklistSampleTo = (SampleTO)this.dgWorklistSamples.Items[rowIndex];
                    worklistSampleTo.IsWorklistSampleSelected = true;
                }

                rowIndex++;
            }

            // Called once per column in the range. The result depends only on sample names, not on
            // the selection.
            this.SetCurrentSampleList();
        }

        /// <summary>
        /// Method to set current sample list.
        /// </summary>
        private void SetCurrentSampleList()
        {
            // CurrentSampleList becomes every well of each plate column that contains at least one
            // named sample, each well once. Example: if only the sample in B3 has a name, all
            // wells of column 3 are added.
            this.ViewModel.PlateSelectionTO.CurrentSampleList.Clear();
            for (int dgIndex = 0; dgIndex < this.dgWorklistSamples.Items.Count; dgIndex++)
            {
                var itemIndex = this.dgWorklistSamples.Items[dgIndex] as SampleTO;
                // An empty name does not bring in its column.
                if (itemIndex.Name.Length > 0)
                {
                    var itemWellPosition = itemIndex.WellPosition.Column;
                    foreach (var item in this.ViewModel.PlateSelectionTO.SampleList)
                    {
                        if (item.WellPosition.Column == itemWellPosition)
                        {
                            // Deduplicated by well label, because each named sample in a column
                            // would add that column again.
                            if (this.ViewModel.PlateSelectionTO.CurrentSampleList.Where(x => x.WellPosition.Label == item.WellPosition.Label).FirstOrDefault() == null)
                            {
                                this.ViewModel.PlateSelectionTO.CurrentSampleList.Add(item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to get all selected items.
        /// </summary>
        private void GetAllSelectedItems()
        {
            // The lists are cleared, not removed, so the keys stay 0..Count-1.
            foreach (KeyValuePair<int, List<string>> dict in this.rowToSelectedCell)
            {
                // Clears each row's selected item list.
                dict.Value.Clear();
            }

            int rowNo = 0; // variable to keep track of row number
            {
                // rowToSelectedCell must already hold a key for every index of SampleList, or the
                // lookup below throws KeyNotFoundException. The handlers that rebuild the map
                // create those keys.
                for (int row = 0; row < this.ViewModel.PlateSelectionTO.SampleList.Count; row++)
                {
                    var rowItem = this.dgWorklistSamples.GetContainerFromIndex(row) as DataRow;
                    // Rows for which the grid returns no container keep an empty list and count as
                    // unselected.
                    if (rowItem != null)
                    {
                        foreach (Cell cell in rowItem.Cells)
                        {
                            // Get all the selected cell and add localised column names to corresponding row's selected cell list.
                            if (cell.IsSelected)
                            {
                                // Field names, not titles, are stored, and later checks compare
                                // them against "Name" and "Description".
                                this.rowToSelectedCell[rowNo].Add(cell.FieldName);
                            }
                        }
                    }

                    rowNo++;
                }
            }
        }

        /// <summary>
        /// Method to get data cell under mouse.
        /// </summary>
        /// <param name="e">Event data.</param>
        /// <returns>Data cell under mouse.</returns>
        private DataCell GetDataCellUnderMouse(MouseEventArgs e)
        {
            HitTestResult hitTestResults = VisualTreeHelper.HitTest(this, e.MouseDevice.GetPosition(this));
            DataCell dataCell = new DataCell();
            if (hitTestResults == null)
            {
                return null;
            }

            DependencyObject dependencyObject = hitTestResults.VisualHit;
            if (dependencyObject != null)
            {
                dataCell = dependencyObject as DataCell;
                while (dependencyObject != null && dataCell == null)
                {
                    dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
                    dataCell = dependencyObject as DataCell;
                }
            }

            return dataCell;
        }

        /// <summary>
        /// Event handler for the loaded event of input grid.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arg object.</param>
        private void DgWorklistSamples_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag makes the sort happen once per view model, so reloading the grid does not
            // reorder the samples again.
            if (!this.ViewModel.IsFirstDefaultSampleSortedRowWise)
            {
                this.ViewModel.SortSamples();
                this.ViewModel.IsFirstDefaultSampleSortedRowWise = true;
            }

            DataGridControl datagrid = sender as DataGridControl;
            // handledEventsToo is true, so Ctrl+C reaches DataControl_KeyDown even after the grid
            // has handled the key itself.
            datagrid.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(DataControl_KeyDown), true);
            this.mwlsgGrid = (ScrollViewer)this.dgWorklistSamples.Template.FindName("PART_Scroll", this.dgWorklistSamples);            
            
            // Rebuilt with empty lists keyed 0..Count-1 so GetAllSelectedItems can index every
            // row.
            this.rowToSelectedCell.Clear();
            for (int row = 0; row < this.ViewModel.PlateSelectionTO.SampleList.Count; row++)
            {
                if (!this.rowToSelectedCell.ContainsKey(row))
                {
                    this.rowToSelectedCell.Add(row, new List<string>());
                }
            }

            // CurrentSampleList must be filled before Validate runs.
            this.SetCurrentSampleList();
            this.ViewModel.Validate();
            
        }

        /// <summary>
        /// Event handler for the data grid keydown event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arg object.</param>
        private void DataControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The bitwise test also accepts Ctrl with other modifiers, such as Ctrl+Shift+C. This
            // path calls CopyToClipboard directly, without the Name-only check done in
            // CopyCmdExecuted.
            if (e.Key == Key.C && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                this.CopyToClipboard(sender);
            }
        }

        protected override void OnAddAllViewModelHandlers(IViewModel newViewModel)
        {
            base.OnAddAllViewModelHandlers(newViewModel);
            (this.DataContext as SampleDialogViewModel).ViewModelStateChanged += this.LocalViewModel_ViewModelStateChanged;
            (this.DataContext as SampleDialogViewModel).PlateSelectionTO.SampleList.CollectionChanged += this.WorklistSampleList_CollectionChanged;
            (this.DataContext as SampleDialogViewModel).PlateSelectionTO.PropertyChanged += this.PlateSelectionTO_PropertyChanged;
            // Only the samples present now are subscribed here. Later samples are picked up when
            // IsValidationRequired changes.
            foreach (var item in this.ViewModel.PlateSelectionTO.SampleList)
            {
                item.PropertyChanged += this.Sample_PropertyChanged;
            }
        }

        private void PlateSelectionTO_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.ViewModel == null)
            {
                return;
            }

            if (e.PropertyName == PropertyHelper.GetPropertyName<PlateSelectionTO>(s => s.IsValidationRequired))
            {
                // Same rebuild as on load, in this order: the map, then the selection, then the
                // current list, then Validate.
                this.rowToSelectedCell.Clear();
                for (int row = 0; row < this.ViewModel.PlateSelectionTO.SampleList.Count; row++)
                {
                    if (!this.rowToSelectedCell.ContainsKey(row))
                    {
                        this.rowToSelectedCell.Add(row, new List<string>());
                    }
                }

                GetAllSelectedItems();
                this.SetCurrentSampleList();
                this.ViewModel.Validate();
                foreach (var item in this.ViewModel.PlateSelectionTO.SampleList)
                {
                    // Removing before adding leaves exactly one subscription per sample. This also
                    // covers samples added since the last pass, without doubling the existing
                    // ones.
                    item.PropertyChanged -= this.Sample_PropertyChanged;
                    item.PropertyChanged += this.Sample_PropertyChanged; 
                }                
            }

            // Updated on every PlateSelectionTO property change, not only IsValidationRequired.
            this.count = this.ViewModel.PlateSelectionTO.CurrentSampleList.Count;
        }

        protected override void OnReleaseAllViewModelHandlers(IViewModel oldViewModel)
        {
            base.OnReleaseAllViewModelHandlers(oldViewModel);
            (this.DataContext as SampleDialogViewModel).ViewModelStateChanged -= this.LocalViewModel_ViewModelStateChanged;
            (this.DataContext as SampleDialogViewModel).PlateSelectionTO.SampleList.CollectionChanged -= this.WorklistSampleList_CollectionChanged;
            foreach (var item in this.ViewModel.PlateSelectionTO.SampleList)
            {
                item.PropertyChanged -= this.Sample_PropertyChanged;
            }
        }

        /// <summary>
        /// Worklist sample list collection changed event handler.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void WorklistSampleList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or reset discards the recorded selection. The keys are recreated as
            // 0..Count-1 with empty lists until the next GetAllSelectedItems call. With no view
            // model the map stays empty.
            this.rowToSelectedCell.Clear();
            if (this.ViewModel != null)
            {
                int totalItems = this.ViewModel.PlateSelectionTO.SampleList.Count;
                for (int counter = 0; counter < totalItems; counter++)
                {
                    this.rowToSelectedCell.Add(counter, new List<string>());
                }
            }
        }

        private void Sample_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Name changes matter, since a column enters CurrentSampleList as soon as one of
            // its samples has a name.
            if (e.PropertyName == PropertyHelper.GetPropertyName<SampleTO>(s => s.Name))
            {
                if (this.ViewModel != null)
                {
                    if (!this.ViewModel.IsValidationInProgress)
                    {
                        // Handlers are detached during Validate so that Name changes made there do
                        // not re-enter this method. They are reattached afterwards, one per
                        // sample.
                        foreach (var item in this.ViewModel.PlateSelectionTO.SampleList)
                        {
                            item.PropertyChanged -= this.Sample_PropertyChanged;
                        }

                        this.SetCurrentSampleList();
                        this.ViewModel.Validate();
                        foreach (var item in this.ViewModel.PlateSelectionTO.SampleList)
                        {
                            item.PropertyChanged += this.Sample_PropertyChanged;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// LocalViewModel ViewModelState changed event handler.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void LocalViewModel_ViewModelStateChanged(object sender, EventArgs e)
        {
            // Cleared before the null check, so with no view model the map is left empty.
            this.rowToSelectedCell.Clear();
            if (this.ViewModel == null)
            {
                return;
            }

            int totalItems = this.ViewModel.PlateSelectionTO.SampleList.Count;
            for (int counter = 0; counter < totalItems; counter++)
            {
                this.rowToSelectedCell.Add(counter, new List<string>());
            }

            GetAllSelectedItems();
        }

        /// <summary>
        /// Context menu closed event handler.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void CloseContextMenu(object sender, EventArgs e)
        {
            ContextMenu menu = (ContextMenu)sender;
            // Closed is subscribed each time the menu opens, so the handler removes itself.
            menu.Closed -= this.CloseContextMenu;
        }

        /// <summary>
        /// Checks if the test sample is in contigious or not.
        /// </summary>
        /// <param name="col">Name of the column.</param>
        /// <returns>True if test samples are contigious.</returns>
        private bool CheckContiguousTestSamples(string col)
        {
            bool isContiguous;
            // Rows whose selected fields include the given field name. Other selected fields in
            // the row do not matter.
            List<int> numberOfSelectedEntries = (from id in this.rowToSelectedCell
                                                 where id.Value.Contains(col)
                                                 select id.Key).ToList();

            isContiguous = this.IsContiguousSelection(numberOfSelectedEntries);
            return isContiguous;
        }

        /// <summary>
        /// Method to check whether all the rows selected are contiguous in nature.
        /// </summary>
        /// <param name="numberOfSelectedEntries">The number of selected rows in DataGrdi.</param>
        /// <returns>True if all the rows are adjacent.</returns>
        private bool IsContiguousSelection(List<int> numberOfSelectedEntries)
        {
            // Check whether the selected entries are contiguous.
            numberOfSelectedEntries.Sort();
            // Same rule as CheckContiguousRows, and the caller's list is also sorted in place
            // here.
            int rowIndex = 0;
            bool contiguous = true;

            // To check if the row selection is contiguous
            if (numberOfSelectedEntries.Count > 1)
            {
                rowIndex = numberOfSelectedEntries[0];

                for (int row = 1; row < numberOfSelectedEntries.Count; row++)
                {
                    if (numberOfSelectedEntries[row] != rowIndex + 1) // Not contiguous
                    {
                        contiguous = false;
                        break;
                    }
                    else // contiguous. Set the selected index
                    {
                        rowIndex = numberOfSelectedEntries[row];
                    }
                }
            }

            return contiguous;
        }

        protected override void OnCommitPendingChanges()
        {
            // Ends an open cell edit so the typed value reaches the sample before pending changes
            // are committed.
            if (dgWorklistSamples.IsBeingEdited)
            {
                dgWorklistSamples.EndEdit();
            }
        }

        /// <summary>
        /// PreviewMouseDown event handler for ColumnManagerCell
        /// Handles ColumnManagerCell selection behavior
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Arguments</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Work in progress")]
        private void ColumnManagerCell_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ColumnManagerCell columnManagerCell = sender as ColumnManagerCell;

            // Select all cells, if column manager cell is selected
            if (columnManagerCell.FieldName == "Name")
            {
                // The range ends are inclusive, hence Count - 1 for both rows and columns.
                int totalNumberOfItems = dgWorklistSamples.Columns.Count - 1;
                int totalNumberOfRows = dgWorklistSamples.Items.Count - 1;

                dgWorklistSamples.SelectedCellRanges.Add(new SelectionCellRange(0, 0, totalNumberOfRows, totalNumberOfItems));
                this.GetAllSelectedItems();
            }

            // Marked handled for every header, including Description, so the grid's own header
            // mouse handling never runs.
            e.Handled = true;
        }

        /// <summary>
        /// Handles Right click action for selection
        /// </summary>
        /// <param name="e">Event Arguments</param>
        private void SelectSingleCellOnRightMouseClick(MouseButtonEventArgs e)
        {
            DataCell underlyingCell = this.GetDataCellUnderMouse(e);
            if (underlyingCell != null)
            {
                // Get column and row index.
                int columnIndex = dgWorklistSamples.Columns[underlyingCell.FieldName].VisiblePosition;
                int rowIndex = dgWorklistSamples.Items.IndexOf(underlyingCell.DataContext);

                // Select a single cell at column and row.
                SelectionCellRange selectionCellRange = new SelectionCellRange(rowIndex, columnIndex, rowIndex, columnIndex);

                // If cell is not already selected then clear previous selection and select it.
                if (!underlyingCell.IsSelected)
                {
                    // A right click on an already selected cell keeps the existing selection, so
                    // the menu acts on all of it. A click on any other cell replaces the selection
                    // with that single cell.
                    dgWorklistSamples.SelectedCellRanges.Clear();
                    dgWorklistSamples.SelectedCellRanges.Add(selectionCellRange);
                }

                // Refreshes the map whether or not the selection was replaced.
                this.GetAllSelectedItems();
            }
        }

        /// <summary>
        /// EditBegun event handler for the data grid.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event argument.</param>
        private void DgWorklistSamples_EditBegun(object sender, RoutedEventArgs e)
        {
            // check & make deep copy of object
            if (this.ViewModel != null)
            {
                // A snapshot is taken at the start of each cell edit. EditEnded compares against
                // it so that ChangeComplete fires only when a value actually changed.
                this.plateSelectionCopy = (PlateSelectionTO)this.ViewModel.PlateSelectionTO.DeepCloneWithoutPersistenceInformation();
            }
        }

        /// <summary>
        /// EditEnded event handler for data grid.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event argument.</param>
        private void DgWorklistSamples_EditEnded(object sender, RoutedEventArgs e)
        {
            // do a deep comparison if dg is being edited
            if (dgWorklistSamples.IsBeingEdited)
            {
                // Compared only while the grid still reports an edit in progress.
                if (plateSelectionCopy.DeepEquals(this.ViewModel.PlateSelectionTO) == false)
                {
                    // send notification
                    this.ViewModel.ChangeComplete();
                }
            }
        }

        /// <summary>
        /// Method to check whether selection is within region.
        /// </summary>
        /// <param name="startIndex">Start index.</param>
        /// <param name="clipboardLength">Clipboard data length.</param>
        /// <returns>True if selection is within region.</returns>
        private bool IsSelectionWithInRegion(int startIndex, int clipboardLength)
        {
            // True when clipboardLength lines starting at startIndex fit in SampleList. Example:
            // with 96 samples and a start of 90, 6 lines fit (96 <= 96) but 7 do not.
            if (startIndex + clipboardLength <= this.ViewModel.PlateSelectionTO.SampleList.Count)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles paste from excel
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Arguments</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "CN : Code Adapted from Ident . Multiple cases to be handled by this function")]
        public void HandlePasteCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Called with false to rebuild ViewModel.SelectedCells from the current selection
            // without opening the menu. SelectedCells is only rebuilt when every selected row
            // includes the Name cell; otherwise it keeps its previous content.
            this.HandleRightMouseClickBehaviour(false);

            // keyValues counts rows with any selected field. selectedTestKeyCount counts rows
            // whose only selected field is Name, and selectedTestKeyCountDescription rows whose
            // only selected field is Description.
            bool isEnabled = false;

            // Number of selected rows
            int keyValues = (from KeyValuePair<int, List<string>> rows in this.rowToSelectedCell
                                                   where rows.Value.Count >= 1
                                                   select new { rows }
                                                    into s
                                                   select new
                                                   {
                                                       s.rows.Key,
                                                       Values = s.rows.Value.Count,
                                                       s.rows.Value
                                                   })
                                        .Where(v => v.Values >= 1)
                                       .Count();

            // Number of total rows selected for data grid(row, column)
            var allKeyValues = from KeyValuePair<int, List<string>> rows in this.rowToSelectedCell
                               where rows.Value.Count >= 1
                               select new { rows }
                                                    into s
                               select new
                               {
                                   s.rows.Key,
                                   Values = s.rows.Value.Count,
                                   s.rows.Value
                               };

            // Number of selected rows
            var selectedTestRows = from KeyValuePair<int, List<string>> rows in this.rowToSelectedCell
                                        where rows.Value.Contains("Name") && rows.Value.Count == 1
                                        select new { rows }
                                  into s
                                        select new
                                        {
                                            s.rows.Key,
                                            Values = s.rows.Value.Count,
                                            s.rows.Value
                                        };
            var selectedTestKeyValues = selectedTestRows.Where(v => v.Values == 1);
            int selectedTestKeyCount = selectedTestKeyValues.Count();

            // Number of selected rows
            var selectedTestRowsDescription = from KeyValuePair<int, List<string>> rows in this.rowToSelectedCell
                                              where rows.Value.Contains("Description") && rows.Value.Count == 1
                                              select new { rows }
                                  into s
                                              select new
                                              {
                                                  s.rows.Key,
                                                  Values = s.rows.Value.Count,
                                                  s.rows.Value
                                              };
            var selectedTestKeyValuesDescription = selectedTestRowsDescription.Where(v => v.Values == 1);
            int selectedTestKeyCountDescription = selectedTestKeyValuesDescription.Count();

            if (!allKeyValues.Any())
            {  
                // no column is selected... data cannot be pasted
                RalsatraMessage message = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Error_TargetAreaNotSelected);
                ServiceLocator.Current.GetInstance<IErrorDialogViewModel>().ShowError(message, QIACubeHT.Resources.Messages.Error);
                return;
            }
            else if ((selectedTestKeyCount >= 1 || keyValues > 0) && selectedTestKeyCountDescription <= 0)
            {
                // Any selection makes keyValues positive, so this branch is taken exactly when no
                // row has Description as its only selected cell. That includes rows with both
                // cells selected.
                RalsatraMessage message;
                if (!this.CheckContiguousTestSamples("Name"))
                {
                    // perform check to see if the cell selected are adjacent
                    // Show error message
                    message = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Error_PasteAdjacent);
                    ServiceLocator.Current.GetInstance<IErrorDialogViewModel>().ShowError(message, QIACubeHT.Resources.Messages.Error);
                    return;
                }

                string[] workListNames = this.ParseClipBoardData();

                // A trailing line break leaves an empty last entry, which is not counted. Example:
                // "S1\r\nS2\r\n" splits into "S1", "S2", "" and gives 2. An empty clipboard gives
                // a single empty entry and 0.
                int fieldsWithData = string.IsNullOrEmpty(workListNames[workListNames.Length - 1]) ? workListNames.Length - 1 : workListNames.Length;
                
                int dataIndex = 0;

                // SelectedCells holds complete rows only, so a selection of Name cells alone leaves
                // it empty: the paste then goes to the rows whose Name cell is selected.
                if (this.ViewModel.SelectedCells.Count == 0)
                {
                    this.ViewModel.SelectedCells.AddRange(this.rowToSelectedCell.Where(rows => rows.Value.Contains("Name")).OrderBy(rows => rows.Key).Select(rows => this.ViewModel.PlateSelectionTO.SampleList[rows.Key]));
                }

                if (keyValues > 0)
                {
                    var fields = workListNames.ToList();
                    // If any line has a tab, the paste writes both columns, so a target counts as
                    // free only if both name and description are empty. Otherwise only the name
                    // must be empty.
                    if ((fields.Any(d => d.Contains("\t"))))
                    {
                        var wellPosition = this.ViewModel.SelectedCells;
                        isEnabled = wellPosition.TrueForAll(w => string.IsNullOrEmpty(w.Name) && string.IsNullOrEmpty(w.Description));
                    }
                    else
                    {
                        var wellPosition = this.ViewModel.SelectedCells;
                        isEnabled = wellPosition.TrueForAll(w => string.IsNullOrEmpty(w.Name));
                    }
                }
                else
                {
                    var wellPosition = this.ViewModel.SelectedCells;
                    isEnabled = wellPosition.TrueForAll(w => string.IsNullOrEmpty(w.Name));
                }

                // The paste starts at the first entry of SelectedCells, located by its position in
                // SampleList. It fills consecutive samples in SampleList order, one sample per
                // line.
                var firstSampleIndex = this.ViewModel.PlateSelectionTO.SampleList.IndexOf(this.ViewModel.SelectedCells[0]);
                // Checked before the overwrite question, so the user is never asked to confirm a
                // paste that cannot fit.
                if (!this.IsSelectionWithInRegion(firstSampleIndex, fieldsWithData))
                {
                    // Not enough space
                    message = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Samples_NotEnoughRegion);
                    ServiceLocator.Current.GetInstance<IErrorDialogViewModel>().ShowError(message, QIACubeHT.Resources.Messages.Error);
                    return;
                }

                // Emptiness is judged over SelectedCells, not over the samples the paste writes
                // to.
                if (isEnabled)
                {
                    // dataIndex walks the lines in step with counter, so line k goes to sample
                    // firstSampleIndex + k.
                    for (int counter = firstSampleIndex; counter < firstSampleIndex + fieldsWithData; counter++)
                    {
                        dataIndex = this.AssignNameToSampleTO(workListNames, dataIndex, counter);
                    }
                }
                else
                {
                    // Error message for overwrite confirmation
                    var message1 = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Samples_Overwrite_Confirmation);
                    if (!this.IsSelectionWithInRegion(firstSampleIndex, fieldsWithData))
                    {
                        // Not enough space
                        var message2 = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Samples_NotEnoughRegion);
                        ServiceLocator.Current.GetInstance<IErrorDialogViewModel>().ShowError(message2, QIACubeHT.Resources.Messages.Error);
                        return;
                    }

                    // The function of overwrite confilm message
                    var result = ServiceLocator.Current.GetInstance<IConfirmationDialogViewModel>().ShowConfirmation(message1, QIACubeHT.Resources.Messages.Confirmation);
                    // Declining leaves all samples unchanged.
                    if (result == MessageBoxResult.OK && this.IsSelectionWithInRegion(firstSampleIndex, fieldsWithData))
                    {
                        for (int counter = firstSampleIndex; counter < firstSampleIndex + fieldsWithData; counter++)
                        {
                            dataIndex = this.AssignNameToSampleTO(workListNames, dataIndex, counter);
                        }
                    }
                }
            }
            else if (selectedTestKeyCountDescription >= 1 || keyValues > 0)
            {
                // Reached only when at least one row has Description as its only selected cell.
                // Contiguity is then judged on rows whose selection includes Description.
                RalsatraMessage message;
                if (!this.CheckContiguousTestSamples("Description"))
                {
                    message = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Error_PasteAdjacent);
                    ServiceLocator.Current.GetInstance<IErrorDialogViewModel>().ShowError(message, QIACubeHT.Resources.Messages.Error);
                    return;
                }

                string[] clipboardData = this.ParseClipBoardData();
                int fieldsWithData = string.IsNullOrEmpty(clipboardData[clipboardData.Length - 1]) ? clipboardData.Length - 1 : clipboardData.Length;
                int index = 0;

                // As with Name cells, a selection of Description cells alone leaves SelectedCells
                // empty: the paste then goes to the rows whose Description cell is selected.
                if (this.ViewModel.SelectedCells.Count == 0)
                {
                    this.ViewModel.SelectedCells.AddRange(this.rowToSelectedCell.Where(rows => rows.Value.Contains("Description")).OrderBy(rows => rows.Key).Select(rows => this.ViewModel.PlateSelectionTO.SampleList[rows.Key]));
                }

                if (keyValues > 0)
                {
                    var fields = clipboardData.ToList();
                    // A tab in any line means whole rows are pasted, so both fields must be empty.
                    // Otherwise only descriptions are checked.
                    if ((fields.Any(d => d.Contains("\t"))))
                    {
                        var wellPosition = this.ViewModel.SelectedCells;
                        isEnabled = wellPosition.TrueForAll(w => string.IsNullOrEmpty(w.Name) && string.IsNullOrEmpty(w.Description));
                    }
                    else
                    {
                        var wellPosition = this.ViewModel.SelectedCells;
                        isEnabled = wellPosition.TrueForAll(w => string.IsNullOrEmpty(w.Description));
                    }
                }
                else
                {
                    var wellPosition = this.ViewModel.SelectedCells;
                    isEnabled = wellPosition.TrueForAll(w => string.IsNullOrEmpty(w.Description));
                }

                var firstSampleIndex = this.ViewModel.PlateSelectionTO.SampleList.IndexOf(this.ViewModel.SelectedCells[0]);
                if (isEnabled)
                {
                    if (this.IsSelectionWithInRegion(firstSampleIndex, fieldsWithData))
                    {
                        for (int i = firstSampleIndex; i < firstSampleIndex + fieldsWithData; i++)
                        {
                            index = this.AssignDescriptionToSampleTO(clipboardData, index, i);
                        }
                    }
                    else
                    {
                        // Not enough space
                        message = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Samples_NotEnoughRegion);
                        ServiceLocator.Current.GetInstance<IErrorDialogViewModel>().ShowError(message, QIACubeHT.Resources.Messages.Error);
                        return;
                    }
                }
                else
                {
                    // Error message for overwrite confirmation
                    var message1 = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Samples_Overwrite_Confirmation);
                    if (!this.IsSelectionWithInRegion(firstSampleIndex, fieldsWithData))
                    {
                        var message2 = new RalsatraMessage(QIACubeHT.Resources.Messages.MessageKeys.Samples_NotEnoughRegion);
                        ServiceLocator.Current.GetInstance<IErrorDialogViewModel>().ShowError(message2, QIACubeHT.Resources.Messages.Error);
                        return;
                    }

                    // The function of overwrite confilm message
                    var result = ServiceLocator.Current.GetInstance<IConfirmationDialogViewModel>().ShowConfirmation(message1, QIACubeHT.Resources.Messages.Confirmation);
                    if (result == MessageBoxResult.OK && this.IsSelectionWithInRegion(firstSampleIndex, fieldsWithData))
                    {
                        for (int i = firstSampleIndex; i < firstSampleIndex + fieldsWithData; i++)
                        {
                            index = this.AssignDescriptionToSampleTO(clipboardData, index, i);
                        }
                    }
                }
            }

            // Runs after a declined confirmation as well, but not after any of the error returns
            // above.
            this.ViewModel.ChangeComplete();
        }

        /// <summary>
        /// Assign name to sample TO.
        /// </summary>
        /// <param name="clipboardData">Clipboard data string array.</param>
        /// <param name="dataIndex">Index.</param>
        /// <param name="integer">Integer value.</param>
        /// <returns>Updated index (int).</returns>
        private int AssignNameToSampleTO(string[] clipboardData, int dataIndex, int integer)
        {
            // A tab-separated line fills Name and Description from its first two fields and
            // ignores any further fields. A line without a tab sets only Name. Example:
            // "S1\tplasma" gives Name "S1" and Description "plasma".
            if (clipboardData[dataIndex].Contains("\t"))
            {
                var names = clipboardData[dataIndex].Split(new string[] { "\t" }, StringSplitOptions.None);
                this.ViewModel.PlateSelectionTO.SampleList[integer].Name = names[0];
                this.ViewModel.PlateSelectionTO.SampleList[integer].Description = names[1];
            }
            else
            {
                this.ViewModel.PlateSelectionTO.SampleList[integer].Name = clipboardData[dataIndex];
            }

            // Returns the index of the line for the next sample.
            dataIndex++;
            return dataIndex;
        }

        /// <summary>
        /// Assign description to sample TO.
        /// </summary>
        /// <param name="clipboardData">Clipboard data string array.</param>
        /// <param name="dataIndex">Index.</param>
        /// <param name="i">Integer value.</param>
        /// <returns>Updated index (int).</returns>
        private int AssignDescriptionToSampleTO(string[] clipboardData, int dataIndex, int i)
        {
            // Same split as for names. A line without a tab sets only Description and leaves Name
            // as it is.
            if (clipboardData[dataIndex].Contains("\t"))
            {
                var names = clipboardData[dataIndex].Split(new string[] { "\t" }, StringSplitOptions.None);
                this.ViewModel.PlateSelectionTO.SampleList[i].Name = names[0];
                this.ViewModel.PlateSelectionTO.SampleList[i].Description = names[1];
            }
            else
            {
                this.ViewModel.PlateSelectionTO.SampleList[i].Description = clipboardData[dataIndex];
            }

            dataIndex++;
            return dataIndex;
        }

        /// <summary>
        /// Parses the clipboard data and returns the string array.
        /// </summary>
        /// <returns>String array.</returns>
        private string[] ParseClipBoardData()
        {
            // Splits only on "\r\n", so a lone "\n" stays inside its entry.
            // StringSplitOptions.None keeps empty lines, so each blank line still occupies one
            // sample.
            return Clipboard.GetText().Split(new string[] { "\r\n" }, StringSplitOptions.None);
        }


        /// <summary>
        /// Mouse right botton down event handler for the data grid.
        /// Shows a popup if the selection is contiguous.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event argument.</param>
        private void DgWorklistSamples_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!this.dgWorklistSamples.HasItems)
            {
                return;
            }

            // Set before the cell is selected so that the resulting SelectionChanged does not
            // widen the selection to whole plate columns. HandleRightMouseClickBehaviour clears
            // the flag.
            this.mouseRightButtonClicked = true;
            this.SelectSingleCellOnRightMouseClick(e);
            this.HandleRightMouseClickBehaviour(true);
        }

        /// <summary>
        /// Method to handle right mouse click behaviour.
        /// </summary>
        /// <param name="showMenu">Flag indicates to show menu.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "CN : Code Adapted from Ident. Required for implementation of complex functionality")]
        private void HandleRightMouseClickBehaviour(bool showMenu)
        {
            // totalKeys counts rows whose selection includes Name, and selectedItemsKeys counts
            // rows with any selection. The menu is offered only when every selected row includes
            // the Name cell.
            int totalKeys = (from KeyValuePair<int, List<string>> rows in this.rowToSelectedCell
                             where rows.Value.Count > 0 && rows.Value.Contains("Name")
                             select new { rows }).Count();

            int selectedItemsKeys = (from KeyValuePair<int, List<string>> rows in this.rowToSelectedCell
                             where rows.Value.Count > 0
                             select new { rows }).Count();

            if (totalKeys > 0 && totalKeys == selectedItemsKeys)
            {
                this.ShowContextMenuForCompleteRowsSelection(showMenu);
            }

            // Always reset, whether or not the menu opened.
            this.mouseRightButtonClicked = false;
        }

        /// <summary>
        /// Method to show context menu for complete rows selection
        /// </summary>
        /// <param name="showMenu">Flag to show context menu</param>
        private void ShowContextMenuForCompleteRowsSelection(bool showMenu)
        {
            // Cleared first, so a selection with no complete rows leaves SelectedCells empty and
            // no menu opens.
            this.ViewModel.SelectedCells.Clear();

            // More than one selected field means both Name and Description are selected. Rows with
            // only Name selected are left out.
            var selectedRows = from KeyValuePair<int, List<string>> rows in this.rowToSelectedCell
                               where rows.Value.Count > 1
                               select new
                               {
                                   RowIndex = rows.Key
                               };
            var r = selectedRows.ToList();

            List<SampleTO> selectedCells = new List<SampleTO>();
            bool isSampleAssigned = false;
            foreach (var item in r)
            {
                selectedCells.Add(this.ViewModel.PlateSelectionTO.SampleList[item.RowIndex]);

                if (!isSampleAssigned)
                {
                    if (this.ViewModel.PlateSelectionTO.SampleList[item.RowIndex].IsAssigned)
                    {
                        isSampleAssigned = true;
                    }
                }
            }

            this.ViewModel.SelectedCells.AddRange(selectedCells);
            if (this.ViewModel.SelectedCells.Count == 0)
            {
                return;
            }

            if (showMenu)
            {
                // Assigning unique IDs is disabled as soon as one selected sample is already
                // assigned.
                mnuAssignUniqueIDs.IsEnabled = !isSampleAssigned;
                sampleIDPopupMultipleRows.ContextMenu.Placement = PlacementMode.Mouse;
                sampleIDPopupMultipleRows.ContextMenu.StaysOpen = false;
                sampleIDPopupMultipleRows.ContextMenu.Closed += this.CloseContextMenu;
                sampleIDPopupMultipleRows.ContextMenu.IsOpen = true;
                // Leaves edit mode before the menu is used.
                dgWorklistSamples.EndEdit();
            }
        }      

        /// <summary>
        /// Can execute event handler for the paste command.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event argument</param>
        private void PasteCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Paste is offered only for non-empty clipboard text and only when no selected sample
            // is assigned. With no view model, only the clipboard counts.
            if (Clipboard.ContainsText() && !string.IsNullOrEmpty(Clipboard.GetText()))
            {
                bool isEnabled = true;
                if (this.ViewModel != null)
                {
                    foreach (SampleTO entry in this.ViewModel.SelectedCells)
                    {
                        if (entry.IsAssigned)
                        {
                            isEnabled = false;
                        }
                    }
                }

                e.CanExecute = isEnabled;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        #endregion
        #endregion
        private void QiaViewBase_Unloaded(object sender, RoutedEventArgs e)
        {
            this.dgWorklistSamples.SelectionChanged -= this.DgWorklistSamples_SelectionChanged;
            this.sampleIDPopupMultipleRows.ContextMenu.Closed -= this.CloseContextMenu;
            
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Attached on every Loaded and detached on Unloaded, so a view loaded twice does not
            // handle each change twice.
            this.dgWorklistSamples.SelectionChanged += this.DgWorklistSamples_SelectionChanged;
            FocusUtilities.FindFocusableChild(this).Focus();
        }

        #endregion
    }
}
