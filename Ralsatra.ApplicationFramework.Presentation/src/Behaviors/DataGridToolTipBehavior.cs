using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ralsatra.Theme.AttachedProperties;
using Xceed.Wpf.DataGrid;

namespace Ralsatra.ApplicationFramework.Presentation.Behaviors
{
    /// <summary>
    /// Helper class to enable a tooltip on 'full' Xceed DataGrid header or cell.
    /// </summary>
    /// <remarks>
    /// When the text is wider than the cell-width, the cell will display a tooltip.
    /// </remarks>
    public static class DataGridToolTipBehavior
    {
        /// <summary>
        /// Registeres the events for Column Cells.
        /// </summary>
        public static void Initialize()
        {
            // register the event attribute for each cell and OnCellMouseEnter will be called for all the cell created thereafter.
            EventManager.RegisterClassHandler(typeof(Cell), UIElement.MouseEnterEvent, new RoutedEventHandler(OnCellMouseEnter));
        }

        /// <summary>
        /// Called when cell mouse enter.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800",
            Justification = "OL: is keyword is used to improve readability.")]
        private static void OnCellMouseEnter(object sender, RoutedEventArgs e)
        {
            // A direct cast throws rather than yielding null for a non-Cell sender, so the null
            // check only covers a null sender.
            Cell cell = (Cell)sender;
            if (cell == null)
            {
                return;
            }

            // The fitted width is the width the content needs; a tooltip is shown only when the
            // cell is no wider than this, so text that exactly fits also gets one.
            double requiredWidth = cell.GetFittedWidth();

            // the mouse is at a Column Header
            if (cell is ColumnManagerCell)
            {
                var columnManagerCell = (ColumnManagerCell)cell;
                // A tooltip bound in XAML always wins; this handler only touches cells whose
                // ToolTip is not data bound.
                if (!BindingOperations.IsDataBound(columnManagerCell, FrameworkElement.ToolTipProperty))
                {
                    var content = columnManagerCell.Content;
                    if (cell.Width <= requiredWidth && content != null)
                    {
                        columnManagerCell.ToolTip = content.ToString();
                    }
                    else
                    {
                        // Clearing is needed because cells are reused, so a tooltip left from an
                        // earlier, narrower state would otherwise persist.
                        columnManagerCell.ToolTip = null;
                    }
                }
            }
            else if (cell is DataCell)
            {
                if (!BindingOperations.IsDataBound(cell, FrameworkElement.ToolTipProperty))
                {
                    // A validation error takes priority over the truncation tooltip, whatever the
                    // cell width.
                    if (cell.HasValidationError)
                    {
                        cell.ToolTip = cell.ValidationError.ErrorContent;
                    }
                    else
                    {
                        bool containsDefaultCellTooltipConfiguration = DataGridToolTipHelper.GetDisableDefaultCellToolTip(cell.ParentColumn);

                        // Wrapped text is not truncated horizontally, and a column can opt out
                        // through the attached DisableDefaultCellToolTip setting.
                        if (cell.Width <= requiredWidth && !containsDefaultCellTooltipConfiguration &&
                            cell.ParentColumn.TextWrapping == TextWrapping.NoWrap)
                        {
                            cell.ToolTip = cell.Content;
                        }
                        else
                        {
                            cell.ToolTip = null;
                        }
                    }
                }
            }
        }
    }
}
