using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ralsatra.Theme.Controls
{
    /// <summary>
    /// An enhanced ListView that supports custom initial sorting and re-sorting if ItemsSource is changed.
    /// </summary>
    public class SortableListView : ListView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SortableListView" /> class.
        /// </summary>
        public SortableListView()
        {
        }

        /// <summary>
        /// Gets or sets the name of the property to sort.
        /// </summary>
        public string SortBy { get; set; }

        /// <summary>
        /// Gets or sets the direction of sorting.
        /// </summary>
        public ListSortDirection SortDirection { get; set; }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Controls.Primitives.Selector.OnInitialized(System.EventArgs)" />
        /// event.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnInitialized(EventArgs e)
        {
            // Sorting runs after base initialization so that XAML-assigned SortBy and
            // SortDirection are already in place.
            base.OnInitialized(e);
            Sort(SortBy, SortDirection);
        }

        /// <summary>
        /// Raises the <see cref="M:System.Windows.Controls.ItemsControl.OnItemsSourceChanged(System.Collections.IEnumerable,System.Collections.IEnumerable)" />
        /// method.
        /// </summary>
        /// <param name="oldValue">The old value</param>
        /// <param name="newValue">The new value</param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // A newly assigned source gets its own default view, which carries none of the earlier
            // sort, so the sort is applied again.
            Sort(SortBy, SortDirection);
        }

        private void Sort(string sortBy, ListSortDirection direction)
        {
            // This returns null when ItemsSource is null, so nothing is sorted until a source is
            // assigned.
            ICollectionView dataView = CollectionViewSource.GetDefaultView(ItemsSource);

            if (dataView != null)
            {
                // Clearing first keeps at most one sort description active, so a re-sort never
                // stacks behind an older one.
                dataView.SortDescriptions.Clear();
#pragma warning disable 618
                var sd = new SortDescription(sortBy, direction);
#pragma warning restore 618

                if (!string.IsNullOrEmpty(sortBy))
                {
                    dataView.SortDescriptions.Add(sd);
                }
                // Refresh makes the view reorder its items now.
                dataView.Refresh();
            }
        }
    }
}
