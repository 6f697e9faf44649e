using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.DataGrid;

namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// Triggers callbacks when a double click event occurs.
    /// </summary>
    public static class DataGridDataRowDoubleClickEventManager
    {
        static DataGridDataRowDoubleClickEventManager()
        {
            // One class handler covers DataRow in every grid; it is registered on first use of
            // this class.
            EventManager.RegisterClassHandler(typeof(DataRow), Control.MouseDoubleClickEvent, new MouseButtonEventHandler(OnMouseDoubleClick));
        }

        /// <summary>
        /// Static and keyed by control, so registered grids and callbacks stay referenced until
        /// removed.
        /// </summary>
        private static readonly Dictionary<DataGridControl, List<Action<DataGridControl, MouseButtonEventArgs>>> registeredCallbacks = new Dictionary<DataGridControl, List<Action<DataGridControl, MouseButtonEventArgs>>>();

        private static void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var dataRow = sender as DataRow;
            if (dataRow != null)
            {
                // Double clicks are routed to the grid that owns the row, so callbacks fire only
                // for rows of their own grid.
                var gridControl = DataGridControl.GetDataGridContext(dataRow).DataGridControl;
                if (registeredCallbacks.ContainsKey(gridControl))
                {
                    // Callbacks run in the order they were added, and a callback added twice runs
                    // twice.
                    registeredCallbacks[gridControl].ForEach(callback => callback.Invoke(gridControl, e));
                }
            }
        }

        /// <summary>
        /// Connects a callback that is triggered on mouse double clicks on data rows in the grid control.
        /// </summary>
        /// <param name="dataGridControl">The <see cref="DataGridControl"/> to attach to.</param>
        /// <param name="callback">The callback to attach.</param>
        public static void AddDoubleClickHandler(DataGridControl dataGridControl, Action<DataGridControl, MouseButtonEventArgs> callback)
        {
            if (!registeredCallbacks.ContainsKey(dataGridControl))
            {
                // An empty list is created for a new grid on its first registration.
                registeredCallbacks.Add(dataGridControl, new List<Action<DataGridControl, MouseButtonEventArgs>>());
            }

            registeredCallbacks[dataGridControl].Add(callback);
        }

        /// <summary>
        /// Removes a callback that is triggered on mouse double clicks on data rows in the grid control.
        /// </summary>
        /// <param name="dataGridControl">The <see cref="DataGridControl"/> to remove the callback from.</param>
        /// <param name="callback">The callback to remove.</param>
        public static void RemoveDoubleClickHandler(DataGridControl dataGridControl, Action<DataGridControl, MouseButtonEventArgs> callback)
        {
            if (registeredCallbacks.ContainsKey(dataGridControl))
            {
                // Removes one matching callback; the grid's entry is dropped once its list
                // becomes empty.
                registeredCallbacks[dataGridControl].Remove(callback);
                if (registeredCallbacks[dataGridControl].Count == 0)
                {
                    registeredCallbacks.Remove(dataGridControl);
                }
            }
        }
    }
}
