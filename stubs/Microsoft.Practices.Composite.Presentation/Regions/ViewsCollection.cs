// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): ViewsCollection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Practices.Composite.Regions;

namespace Microsoft.Practices.Composite.Presentation.Regions
{
    /// <summary>A live view of a region's items that pass a filter; tells listeners when it changes.</summary>
    public class ViewsCollection : IViewsCollection
    {
        private readonly IEnumerable<ItemMetadata> items;
        private readonly Predicate<ItemMetadata> filter;

        internal ViewsCollection(IEnumerable<ItemMetadata> items, Predicate<ItemMetadata> filter)
        {
            this.items = items;
            this.filter = filter;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public bool Contains(object value)
        {
            return this.Any(item => Equals(item, value));
        }

        public IEnumerator<object> GetEnumerator()
        {
            return items.Where(item => filter(item)).Select(item => item.Item).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal void OnChanged()
        {
            NotifyCollectionChangedEventHandler handler = CollectionChanged;
            if (handler != null)
            {
                // This stub raises only a Reset, and only when OnChanged is called; Prism's
                // ViewsCollection watches its source collection itself and raises Add and Remove
                // for the items that pass the filter.
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
    }

    /// <summary>A view held by a region, with its name and whether it is active.</summary>
    internal class ItemMetadata
    {
        public ItemMetadata(object item, string name)
        {
            Item = item;
            Name = name;
        }

        public object Item { get; private set; }

        public string Name { get; private set; }

        public bool IsActive { get; set; }
    }
}
