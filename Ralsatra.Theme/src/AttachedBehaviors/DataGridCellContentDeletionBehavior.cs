using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Xceed.Wpf.DataGrid;

namespace Ralsatra.Theme.AttachedBehaviors
{
    /// <summary>
    /// Behaviors to allow easy deletion of data in DataGrid cells.
    /// The behavior will track and allow for the performance of deletion of cell-level data.
    /// </summary>
    public class DataGridCellContentDeletionBehavior : Behavior<Xceed.Wpf.DataGrid.DataGridControl>
    {
        /// <summary>
        /// Boolean to signify whether the Backspace Key to be enabled.
        /// </summary>
        public static readonly DependencyProperty IsBackspaceEnabledProperty = DependencyProperty.Register("IsBackspaceEnabled", typeof(bool), typeof(DataGridCellContentDeletionBehavior), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Boolean to signify whether the Delete Key to be enabled.
        /// </summary>
        public static readonly DependencyProperty IsDeletionEnabledProperty = DependencyProperty.Register("IsDeletionEnabled", typeof(bool), typeof(DataGridCellContentDeletionBehavior), new FrameworkPropertyMetadata(false));

       /// <summary>
        /// Called when [attached].
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // For some reason, the actual bubbled-up behavior is overridden by the internal DataGrid behavior. Therefore make use of the PreviewKeyDown event, to circumvent that DataGrid behaviors override.
            this.AssociatedObject.PreviewKeyDown += this.AssociatedObject_PreviewKeyDown;
        }

        /// <summary>
        /// Cleanup.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Unhooks the handler so a detached behavior no longer reacts to keys on the grid and
            // the grid no longer holds a reference to it.
            this.AssociatedObject.PreviewKeyDown -= this.AssociatedObject_PreviewKeyDown;
        }

        /// <summary>
        /// Recognizes keys such as Delete and Backspace to perform cell-level data deletion.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Delete and Backspace are acted on. Every other key passes through untouched
            // because Handled is never set for it.
            switch (e.Key)
            {
                case Key.Delete:
                    // Delete never sets Handled, so the grid's own Delete handling still runs
                    // after the selected cells are cleared.
                    if (this.IsDeletionEnabled)
                    {
                        this.PerformDeletion();
                    }

                    break;

                case Key.Back:
                    if (this.IsBackspaceEnabled)
                    {
                        // With no current column there is no cell to clear, and the key passes on
                        // unhandled.
                        if (this.AssociatedObject.CurrentColumn == null)
                        {
                            return;
                        }

                        // A CurrentItemIndex of -1 means there is no current item, so Backspace
                        // passes on unhandled.
                        if (this.AssociatedObject.CurrentContext.CurrentItemIndex > -1)
                        {
                            if (this.AssociatedObject.CurrentColumn != null && this.AssociatedObject.CurrentContext != null)
                            {
                                // GetContainerFromItem yields no DataRow when the row has no
                                // container. In that case the single-cell branch is skipped and
                                // the selection-range branch below runs instead.
                                if (this.AssociatedObject.GetContainerFromItem(this.AssociatedObject.Items[this.AssociatedObject.CurrentContext.CurrentItemIndex]) is DataRow currentRow)
                                {
                                    // Cells are indexed by the column's Index, the same index that
                                    // CurrentColumn reports.
                                    var activeCell = currentRow.Cells[this.AssociatedObject.CurrentColumn.Index];
                                    
                                    // When the current cell is not selected, only that cell is
                                    // cleared and the method returns. Selected cells are cleared
                                    // through the range branch below.
                                    if (!activeCell.IsSelected)
                                    {
                                        // Only enabled, writable cells holding a string are
                                        // cleared. For any other cell, Handled is set so Backspace
                                        // has no effect on it.
                                        if (activeCell.IsEnabled && !activeCell.ParentColumn.ReadOnly && !activeCell.ReadOnly && activeCell.HasContent && activeCell.Content.GetType().FullName.Equals("System.String"))
                                        {
                                            // A cell already being edited is left alone and
                                            // Backspace stays unhandled, so the open editor
                                            // receives the key.
                                            if (!activeCell.IsBeingEdited)
                                            {
                                                // The cell is edited briefly so the grid treats the
                                                // empty string as an edit. Setting Content alone
                                                // would skip the edit steps.
                                                activeCell.BeginEdit();
                                                activeCell.Content = string.Empty;
                                                activeCell.EndEdit();
                                            }
                                        }
                                        else
                                        {
                                            e.Handled = true;
                                        }

                                        return;
                                    }
                                }
                            }

                            // Deleting multiple selected cells with backspace.
                            var lastSelectionCellRange = this.GetLastSelectionCellRange();
                            // A range of Length 0 means nothing is selected, and Backspace passes
                            // on unhandled.
                            if (lastSelectionCellRange.Length > 0)
                            {
                                var lastSelectedCell = this.GetLastSelectedCell(lastSelectionCellRange);
                                // Only one cell is cleared, the one GetLastSelectedCell picks from
                                // the range, not every cell in the range.
                                if (lastSelectedCell != null && lastSelectedCell.IsSelected)
                                {
                                    // Force a DataGridControl recognized refresh by entering DataGrid editor mode for a brief time.
                                    if (lastSelectedCell.IsEnabled && !lastSelectedCell.ParentColumn.ReadOnly && !lastSelectedCell.ReadOnly && lastSelectedCell.HasContent && lastSelectedCell.Content.GetType().FullName.Equals("System.String"))
                                    {
                                        if (!lastSelectedCell.IsBeingEdited)
                                        {
                                            lastSelectedCell.BeginEdit();
                                            lastSelectedCell.Content = string.Empty;
                                            lastSelectedCell.EndEdit();
                                        }
                                    }
                                    else
                                    {
                                        e.Handled = true;
                                    }

                                    // Returns whether or not the cell was cleared, so the break
                                    // below is reached only when neither branch applied.
                                    return;
                                }
                            }
                        }                    
                    }

                    break;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Backspace Key navigation is enabled.
        /// </summary>
        /// <value><c>true</c> if the Backspace Key is enabled; otherwise, <c>false</c>.</value>
        public bool IsBackspaceEnabled
        {
            get
            {
                return (bool)this.GetValue(IsBackspaceEnabledProperty);
            }

            set
            {
                this.SetValue(IsBackspaceEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [deletion is enabled].
        /// </summary>
        /// <value><c>true</c> if [deletion is enabled]; otherwise, <c>false</c>.</value>
        public bool IsDeletionEnabled
        {
            get
            {
                return (bool)this.GetValue(IsDeletionEnabledProperty);
            }

            set
            {
                this.SetValue(IsDeletionEnabledProperty, value);
            }
        }

        /// <summary>
        /// Performs the deletion on the selected cells.
        /// </summary>
        public void PerformDeletion()
        {
            // Only rows that have a DataRow container are visited. Selected cells in any other row
            // are not collected and stay unchanged.
            var selectedCells = new List<Cell>();
            selectedCells.Clear();
            foreach (var item in this.AssociatedObject.Items)
            {
                if (this.AssociatedObject.GetContainerFromItem(item) is DataRow row)
                {
                    foreach (var cell in row.Cells)
                    {
                        if (cell.IsSelected == true)
                        {
                            selectedCells.Add(cell);
                        }
                    }
                }
            }

            if (selectedCells.Count > 0)
            {
                foreach (var cell in selectedCells)
                {
                    // Force a DataGridControl recognized refresh by entering DataGrid editor mode for a brief time.
                    if (cell.IsEnabled && !cell.ParentColumn.ReadOnly && !cell.ReadOnly && cell.HasContent && cell.Content.GetType().FullName.Equals("System.String") && !cell.IsBeingEdited)
                    {
                        // Cells already in edit mode are skipped so their open editor is not
                        // interrupted. Non-string, disabled or read-only cells keep their content.
                        cell.BeginEdit();
                        cell.Content = string.Empty;
                        cell.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the cell that matches the currently active cell index, from the SelectedCellRange.
        /// </summary>
        /// <param name="lastSelectedCellRange">The last selection cell range.</param>
        /// <returns>Cell with the currently active index, or returns null.</returns>
        public Cell GetLastSelectedCell(SelectionCellRange lastSelectedCellRange)
        {
            Cell selectedCell;

            // The range's last item index picks the row, so that index must be valid in Items.
            // Without a DataRow container the result is null.
            if (this.AssociatedObject.GetContainerFromItem(this.AssociatedObject.Items[lastSelectedCellRange.ItemRange.EndIndex]) is DataRow selectedRow)
            {
                ColumnBase column = this.AssociatedObject.CurrentColumn;
                // When the current column is the first visible column, the row's last cell is
                // taken instead of a cell from the column range.
                if (column.Index == this.AssociatedObject.VisibleColumns[0].Index)
                {
                    selectedCell = selectedRow.Cells[selectedRow.Cells.Count - 1];
                }
                else
                {
                    SelectionRange rangeForColumns = lastSelectedCellRange.ColumnRange;
                    // When the range ends past this row's cells, the cell just before the range
                    // start is taken instead of the range end.
                    if (rangeForColumns.EndIndex > selectedRow.Cells.Count - 1)
                    {
                        selectedCell = selectedRow.Cells[lastSelectedCellRange.ColumnRange.StartIndex - 1];
                    }
                    else
                    {
                        // In the normal case the cell at the column range's end index is returned.
                        selectedCell = selectedRow.Cells[lastSelectedCellRange.ColumnRange.EndIndex];
                    }
                }

                return selectedCell;
            }

            return null;
        }

        /// <summary>
        /// This method will find the last selected cell range.
        /// </summary>
        /// <returns>The <see cref="SelectionCellRange"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "This method performs the task of finding the correct SelectionCellRange.")]
        public SelectionCellRange GetLastSelectionCellRange()
        {
            // A default range is returned when SelectedCellRanges is null or empty. Callers treat
            // Length 0 as no selection.
            SelectionCellRange selectionCellRange = new SelectionCellRange();
            if (this.AssociatedObject.SelectedCellRanges != null)
            {
                // With several ranges, if the first and last ranges cover the same item rows, the
                // second-to-last range is returned. Example: ranges [items 2..4, item 5, items
                // 2..4] return item 5.
                if (this.AssociatedObject.SelectedCellRanges.Count > 1)
                {
                    var cellRange = this.AssociatedObject.SelectedCellRanges[0];
                    var itemRange = cellRange.ItemRange;
                    if (itemRange.StartIndex == this.AssociatedObject.SelectedCellRanges[this.AssociatedObject.SelectedCellRanges.Count - 1].ItemRange.StartIndex)
                    {
                        var cellRangeZero = this.AssociatedObject.SelectedCellRanges[0];
                        var itemRangeZero = cellRangeZero.ItemRange;
                        if (itemRangeZero.EndIndex == this.AssociatedObject.SelectedCellRanges[this.AssociatedObject.SelectedCellRanges.Count - 1].ItemRange.EndIndex)
                        {
                            selectionCellRange = this.AssociatedObject.SelectedCellRanges[this.AssociatedObject.SelectedCellRanges.Count - 2];
                            return selectionCellRange;
                        }
                    }

                    // Otherwise the most recently added range is the one that counts.
                    selectionCellRange = this.AssociatedObject.SelectedCellRanges[this.AssociatedObject.SelectedCellRanges.Count - 1];
                }
                else if (this.AssociatedObject.SelectedCellRanges.Count > 0)
                {
                    selectionCellRange = this.AssociatedObject.SelectedCellRanges[0];
                }
            }

            return selectionCellRange;
        }
    }
}
