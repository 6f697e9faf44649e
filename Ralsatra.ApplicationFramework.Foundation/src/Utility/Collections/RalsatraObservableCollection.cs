/*
 * Changes the inner Items list directly, which raises no events, and then announces the whole
 * change once through OnBulkChanged. The non-generic interface methods cast their items and pass
 * them on to the typed methods.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Utility.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;

    /// <summary>
    /// Observable collection with bulk add and remove. A bulk change raises one Reset
    /// notification instead of one per item.
    /// </summary>
    [Serializable]
    public class RalsatraObservableCollection<T> : ObservableCollection<T>, IRalsatraObservableCollection<T>, IRalsatraObservableCollection
    {
        public RalsatraObservableCollection()
        {
        }

        public RalsatraObservableCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public RalsatraObservableCollection(List<T> list)
            : base(list)
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            // The items are read first, so adding a collection to itself does not loop.
            var itemsToAdd = items.ToList();
            // An empty input returns before the reentrancy check and raises no notification.
            if (itemsToAdd.Count == 0)
            {
                return;
            }

            // This throws if a CollectionChanged handler tries to change the collection during the
            // event while more than one handler is listening.
            this.CheckReentrancy();
            foreach (var item in itemsToAdd)
            {
                this.Items.Add(item);
            }

            this.OnBulkChanged();
        }

        public bool RemoveRange(IEnumerable<T> items)
        {
            var itemsToRemove = items.ToList();
            this.CheckReentrancy();
            var removed = false;
            foreach (var item in itemsToRemove)
            {
                // Each entry removes only the first equal item. For example, [a, a, b] with [a]
                // becomes [a, b]. The result is true if any entry was found.
                removed |= this.Items.Remove(item);
            }

            // If nothing was found, no notification is raised and false is returned.
            if (removed)
            {
                this.OnBulkChanged();
            }

            return removed;
        }

        void IRalsatraObservableCollection.AddRange(IEnumerable items)
        {
            // Cast is lazy, but AddRange's ToList reads every item before adding any, so an item
            // of the wrong type throws and leaves the collection unchanged.
            this.AddRange(items.Cast<T>());
        }

        bool IRalsatraObservableCollection.RemoveRange(IEnumerable items)
        {
            return this.RemoveRange(items.Cast<T>());
        }

        /// <summary>
        /// Tells listeners that the collection changed as a whole.
        /// </summary>
        protected void OnBulkChanged()
        {
            this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Count"));
            // "Item[]" is the property name that bindings use for the indexer.
            this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
