using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NHibernate.Collection.Generic;
using NHibernate.Engine;
using NHibernate.Persister.Collection;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
    /// <summary>
    /// A PersistenceBag which implements INotifyCollectionChanged and INotifyPropertyChanged
    /// </summary>
    /// <typeparam name="T">The type of objects in the wrapped bag.</typeparam>
    [Serializable]
#pragma warning disable 1591
    [SuppressMessage("Microsoft.Naming", "CA1710", Justification = "The ending Bag is intended.")]
#pragma warning restore 1591
    public class RalsatraPersistentObservableBag<T> : PersistentGenericBag<T>, IRalsatraObservableList<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraPersistentObservableBag{T}"/> class.
        /// </summary>
        /// <param name="sessionImplementor">The session implementor.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "The naming is based on NH's naming scheme.")]
        public RalsatraPersistentObservableBag(ISessionImplementor sessionImplementor) :
            base(sessionImplementor)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraPersistentObservableBag{T}"/> class.
        /// </summary>
        /// <param name="sessionImplementor">The session implementor.</param> 
        /// <param name="collection">The collection.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "The naming is based on NH's naming scheme.")]
        public RalsatraPersistentObservableBag(ISessionImplementor sessionImplementor, IList<T> collection) :
            base(sessionImplementor, collection)
        {
            // Subscribes to the collection handed in; events are forwarded only if it implements
            // the notification interfaces.
            this.SubscribeToChangedEvents(collection);
        }

        /// <summary>
        /// Called before the collection is initialized to allow for custom Collection initialization.
        /// </summary>
        /// <param name="persister">The persister.</param>
        /// <param name="anticipatedSize">The anticipated size.</param>
        public override void BeforeInitialize(ICollectionPersister persister, int anticipatedSize)
        {
            base.BeforeInitialize(persister, anticipatedSize);

            // Runs after the base call so it attaches to the storage the base prepared for this
            // load rather than to whatever existed before.
            this.SubscribeToChangedEvents(this.InternalBag);
        }

        /// <summary>
        /// Storage implementing neither interface is ignored without error, and the bag then raises
        /// no events of that kind.
        /// </summary>
        private void SubscribeToChangedEvents(IEnumerable<T> wrappedCollection)
        {
            // register handlers for underlying events
            if (wrappedCollection is INotifyPropertyChanged)
            {
                ((INotifyPropertyChanged)wrappedCollection).PropertyChanged +=
                    this.OnPropertyChanged;
            }

            // Checked independently of the first test; storage may offer either interface, both or
            // none.
            if (wrappedCollection is INotifyCollectionChanged)
            {
                ((INotifyCollectionChanged)wrappedCollection).CollectionChanged +=
                    this.OnCollectionChanged;
            }
        }

        #region Implementation of IRalsatraObservableCollection<T>
        /// <summary>
        /// Adds the items of an IEnumerable to the collection.
        /// </summary>
        /// <param name="items">The items to be added.</param>
        public void AddRange(IEnumerable<T> items)
        {
            // Each item goes through Add on its own, so any change event arrives once per item,
            // not once for the range. A null argument throws when enumerated.
            foreach (T item in items)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// Removes the items of an IEnumerable to the collection.
        /// </summary>
        /// <param name="items">The items to be removed.</param>
        public bool RemoveRange(IEnumerable<T> items)
        {
            // Each entry removes at most one matching element, so a value present twice in the bag
            // must be listed twice to remove both.
            bool removed = false;
            foreach (T item in items)
            {
                removed |= this.Remove(item);
            }
            return removed;
        }

        /// <summary>
        /// Occurs when the wrapped collection had been changed.
        /// </summary>
        [field: NonSerialized]
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Catches any occurred collection changed events from the wrapped collection and forwards it.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        protected void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // The local copy keeps the null check and the call on the same delegate even if a
            // handler unsubscribes from another thread meanwhile.
            var copy = this.CollectionChanged;
            if (copy != null)
            {
                // Re-raised with this bag as sender, so observers see the persistent wrapper, not
                // the underlying storage.
                copy(this, args);
            }
        }

        /// <summary>
        /// Occurs when the wrapped collection has been changed.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handles the <see cref="E:PropertyChanged" /> event.
        /// </summary>
        /// <param name="sender">The instance containing the event data.</param>
        /// <param name="args">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        protected void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            var copy = this.PropertyChanged;
            if (copy != null)
            {
                // As with CollectionChanged, the sender is replaced by this bag.
                copy(this, args);
            }
        }
        #endregion
    }
}
