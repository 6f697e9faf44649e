using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xceed.Wpf.DataGrid;

namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// A utility class for copy the gridcell data.
    /// </summary>
    public static class DataGridCopyUtility
    {
        private const char TAB = '\t';

        /// <summary>
        /// Copies the single selected row.
        /// </summary>
        /// <param name="control">The data grid control.</param>
        /// <param name="columnIndex">name of the columnIndex.</param>
        /// <returns>Trimmed content sep</returns>
        public static string CopySingleSelectedRow(DataGridControl control, List<int> columnIndex)
        {
            StringBuilder cutString = new StringBuilder();
            // Only the current item is copied, not the whole selection; when it has no realized
            // DataRow the result is an empty string.
            var row = control.GetContainerFromItem(control.CurrentItem) as DataRow;
            if (row != null)
            {
                // Cells keep row order, not the order of the given index list, and indexes absent
                // from the row are ignored.
                IEnumerable<Cell> cells =
                    row.Cells
                        .Where(c => columnIndex.Contains(c.ParentColumn.Index));

                foreach (var cell in cells)
                {
                    // Cells without content are skipped and add no tab, so later values shift left
                    // in the pasted text.
                    if (cell.HasContent)
                    {
                        string cellContent = cell.Content.ToString();
                        // Every value is followed by a tab, including the last: cells "a" and "b"
                        // give "a\tb\t".
                        cutString.Append(cellContent.Trim() + TAB);
                    }
                }
            }
            return cutString.ToString();
        }
    }
}
