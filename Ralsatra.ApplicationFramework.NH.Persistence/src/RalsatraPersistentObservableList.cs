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
    /// A PersistentList which implements IList and adds CollectionChanged and PropertyChanged.
    /// </summary>
    /// <typeparam name="T">The item type of the wrapped list.</typeparam>
    [Serializable]
#pragma warning disable 1591
    [SuppressMessage("Microsoft.Naming", "CA1710", Justification = "OL: The ending List is intended.")]
#pragma warning restore 1591
    public class RalsatraPersistentObservableList<T> : PersistentGenericList<T>, IRalsatraObservableList<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraPersistentObservableList{T}"/> class.
        /// </summary>
        /// <param name="sessionImplementor">The session implementor.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "OL: The naming is based on NH's naming scheme.")]
        public RalsatraPersistentObservableList(ISessionImplementor sessionImplementor) :
            base(
                sessionImplementor)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraPersistentObservableList{T}"/> class.
        /// </summary>
        /// <param name="sessionImplementor">The session implementor.</param>
        /// <param name="collection">The collection.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "OL: The naming is based on NH's naming scheme.")]
        public RalsatraPersistentObservableList(ISessionImplementor sessionImplementor, IList<T> collection) :
            base(sessionImplementor, collection)
        {
            // Only the collection passed in is subscribed to; if it offers no notification
            // interfaces, this list stays silent.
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

            // Called after the base so it subscribes to the list the base set up for this load;
            // subscribing earlier would attach to a different or absent list.
            this.SubscribeToChangedEvents(this.WrappedList);
        }

        /// <summary>
        /// Each interface is tested separately, and a list implementing neither is skipped without
        /// error.
        /// </summary>
        private void SubscribeToChangedEvents(IList<T> wrappedCollection)
        {
            // register handlers for underlying events
            if (wrappedCollection is INotifyPropertyChanged)
            {
                ((INotifyPropertyChanged)wrappedCollection).PropertyChanged +=
                    this.OnPropertyChanged;
            }

            // Independent of the check above; a list may raise either kind of event, both or none.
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
            // Items are added one by one through Add, so observers may receive one notification
            // per item. Passing null throws when the loop starts.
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
            bool removed = false;
            // Each entry removes at most the first matching element; items not present leave the
            // list unchanged.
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
        /// <param name="args">The instance containing the event data.</param>
        protected void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Copying the delegate first keeps the null test and the invocation on the same
            // handler set if another thread unsubscribes in between.
            var copy = this.CollectionChanged;
            if (copy != null)
            {
                // The sender is replaced by this list so handlers see the persistent wrapper
                // instead of the internal storage.
                copy(this, args);
            }
        }

        /// <summary>
        /// Occurs when the wrapped collection has been changed.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handles the PropertyChanged event.
        /// </summary>
        /// <param name="sender">The instance containing the event data.</param>
        /// <param name="args">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        protected void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Same copy-then-invoke pattern as for CollectionChanged, for the same threading
            // reason.
            var copy = this.PropertyChanged;
            if (copy != null)
            {
                copy(this, args);
            }
        }
        #endregion Implementation of IRalsatraObservableCollection<T>
    }
}
