using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Xceed.Wpf.DataGrid;

namespace Ralsatra.Theme.AttachedBehaviors
{
    /// <summary>
    /// Attached behaviors to allow Tab and Return key navigations in DataGrid.
    /// </summary>
    public class DataGridCellNavigationBehavior : Behavior<DataGridControl>
    {
        /// <summary>
        /// Boolean to specify whether a Tab navigation is enabled.
        /// </summary>
        public static readonly DependencyProperty IsTabNavigationEnabledProperty = DependencyProperty.Register(
            "IsTabNavigationEnabled",
            typeof(bool),
            typeof(DataGridCellNavigationBehavior),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Boolean to specify whether a Return navigation is enabled.
        /// </summary>
        public static readonly DependencyProperty IsReturnNavigationEnabledProperty = DependencyProperty.Register(
            "IsReturnNavigationEnabled", 
            typeof(bool), 
            typeof(DataGridCellNavigationBehavior), 
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Index of the first column, default to 0.
        /// </summary>
        public static readonly DependencyProperty FirstColumnIndexProperty = DependencyProperty.Register("FirstColumnIndex", typeof(int), typeof(DataGridCellNavigationBehavior), new FrameworkPropertyMetadata(0));


        /// <summary>
        /// Index of the last column, default to int.MaxValue.
        /// </summary>
        public static readonly DependencyProperty LastColumnIndexProperty = DependencyProperty.Register("LastColumnIndex", typeof(int), typeof(DataGridCellNavigationBehavior), new FrameworkPropertyMetadata(int.MaxValue));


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
            // Unhooks the handler so a detached behavior stops altering key handling on the grid.
            this.AssociatedObject.PreviewKeyDown -= this.AssociatedObject_PreviewKeyDown;
        }

        /// <summary>
        /// Recognizes keys such as Tab and Return to perform cell-level navigation behavior changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Without a current cell that has a row container, every key, including arrows, is
            // left to the grid.
            Cell thisActiveCell = this.GetActiveCell();
            if (thisActiveCell == null)
            {
                return;
            }

            ColumnBase column = this.AssociatedObject.CurrentColumn;
            var item = this.AssociatedObject.CurrentItem as object;
            switch (e.Key)
            {
                // Down is swallowed only on the last item, so the current cell never moves past
                // the bottom row. Elsewhere the grid moves normally.
                case Key.Down:
                    if (this.AssociatedObject.Items.IndexOf(item) != this.AssociatedObject.Items.Count - 1)
                    {
                        break;
                    }

                    e.Handled = true;
                    break;
                
                // Up is swallowed only on the first item, index 0.
                case Key.Up:
                    if (this.AssociatedObject.Items.IndexOf(item) != 0)
                    {
                        break;
                    }

                    e.Handled = true;
                    break;

                // Left is swallowed only at the first visible column, compared by the column's
                // Index.
                case Key.Left:
                    if (column.Index != this.AssociatedObject.VisibleColumns[0].Index)
                    {
                        break;
                    }

                    e.Handled = true;
                    break;

                // Right is swallowed only at the last visible column.
                case Key.Right:
                    if (column.Index != this.AssociatedObject.VisibleColumns[this.AssociatedObject.VisibleColumns.Count - 1].Index)
                    {
                        break;
                    }

                    e.Handled = true;
                    break;

                case Key.Tab:
                    // With Tab navigation off, the method returns before any edit is ended or
                    // selection changed, and Tab keeps the grid's own meaning.
                    if (!this.IsTabNavigationEnabled)
                    {
                        return;
                    }

                    // The open edit is ended before the current cell moves, so the typed value is
                    // ended in the cell it belongs to.
                    if (thisActiveCell.IsBeingEdited)
                    {
                        thisActiveCell.EndEdit();
                    }

                    // Tab stays in the row unless the column is the last visible one or its Index
                    // equals LastColumnIndex. The default int.MaxValue never matches, so by
                    // default only the visible edge applies.
                    if (column.Index != this.AssociatedObject.VisibleColumns[this.AssociatedObject.VisibleColumns.Count - 1].Index && column.Index != this.LastColumnIndex)
                    {
                        // The next column is found by position in VisibleColumns, not by Index, so
                        // hidden columns are skipped.
                        this.AssociatedObject.CurrentColumn = this.AssociatedObject.VisibleColumns[this.AssociatedObject.VisibleColumns.IndexOf(column) + 1];
                        e.Handled = true;
                    }
                    else
                    {
                        // On the last column of the last item, Handled stays false and the grid's
                        // default Tab behavior runs.
                        if (this.AssociatedObject.Items.IndexOf(item) != this.AssociatedObject.Items.Count - 1)
                        {
                            this.AssociatedObject.CurrentItem = this.AssociatedObject.Items[this.AssociatedObject.Items.IndexOf(item) + 1];
                            // FirstColumnIndex is a position in VisibleColumns, while
                            // LastColumnIndex is compared with a column's Index. The two differ
                            // when columns are hidden or reordered.
                            this.AssociatedObject.CurrentColumn = this.AssociatedObject.VisibleColumns[this.FirstColumnIndex];
                            e.Handled = true;
                        }
                    }

                    // The selection is reset to the current cell even when Tab was not handled.
                    this.SelectActiveCell();
                    break;

                case Key.Return:
                    if (!this.IsReturnNavigationEnabled)
                    {
                        return;
                    }

                    if (thisActiveCell.IsBeingEdited)
                    {
                        thisActiveCell.EndEdit();
                    }

                    // On the last item Return leaves the current item unchanged but is still
                    // marked handled, so the grid does not act on it.
                    if (this.AssociatedObject.Items.IndexOf(item) != this.AssociatedObject.Items.Count - 1)
                    {
                        this.AssociatedObject.CurrentItem = this.AssociatedObject.Items[this.AssociatedObject.Items.IndexOf(item) + 1];
                    }

                    // Selection follows the current item and column, keeping a single selected
                    // cell after Return.
                    this.SelectActiveCell();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Gets the current active cell of the DataGrid.
        /// </summary>
        /// <returns>The current active cell.</returns>
        private Cell GetActiveCell()
        {
            if (this.AssociatedObject.CurrentColumn == null)
            {
                return null;
            }

            // GetContainerFromItem can return something other than a Row, for example when the
            // current item has no container. Then no active cell exists.
            if ((this.AssociatedObject.GetContainerFromItem(this.AssociatedObject.CurrentItem) as Row) == null)
            {
                return null;
            }

            // Cells are indexed by CurrentColumn.Index, matching the column indexing used in
            // SelectActiveCell.
            return (this.AssociatedObject.GetContainerFromItem(this.AssociatedObject.CurrentItem) as Row).Cells[this.AssociatedObject.CurrentColumn.Index];
        }

        /// <summary>
        /// Forcefully selects the current cell.
        /// </summary>
        private void SelectActiveCell()
        {
            // Any earlier multi-cell selection is dropped so exactly one cell is selected: the
            // current item's index with the current column's Index.
            this.AssociatedObject.SelectedCellRanges.Clear();
            this.AssociatedObject.SelectedCellRanges.Add(new SelectionCellRange(this.AssociatedObject.Items.IndexOf(this.AssociatedObject.CurrentItem), this.AssociatedObject.CurrentColumn.Index));
        }

        /// <summary>
        /// Gets or sets a value indicating whether a Tab navigation should be enabled.
        /// </summary>
        /// <value><c>true</c> if a Tab navigation is enabled; otherwise, <c>false</c>.</value>
        public bool IsTabNavigationEnabled
        {
            get
            {
                return (bool)this.GetValue(IsTabNavigationEnabledProperty);
            }

            set
            {
                this.SetValue(IsTabNavigationEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a Return navigation should be enabled.
        /// </summary>
        /// <value><c>true</c> if Return navigation is enabled; otherwise, <c>false</c>.</value>
        public bool IsReturnNavigationEnabled
        {
            get
            {
                return (bool)this.GetValue(IsReturnNavigationEnabledProperty);
            }

            set
            {
                this.SetValue(IsReturnNavigationEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the index of first column.
        /// </summary>
        /// <value>The index of the first column.</value>
        public int FirstColumnIndex
        {
            get
            {
                return (int)this.GetValue(FirstColumnIndexProperty);
            }

            set
            {
                this.SetValue(FirstColumnIndexProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the index of last column.
        /// </summary>
        /// <value>The index of the last column.</value>
        public int LastColumnIndex
        {
            get
            {
                return (int)this.GetValue(LastColumnIndexProperty);
            }

            set
            {
                this.SetValue(LastColumnIndexProperty, value);
            }
        }
    }
}
