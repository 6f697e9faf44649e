/*
 * Lets NHibernate map collections as RalsatraObservableList of T. Instantiate(session, persister)
 * gives an empty RalsatraPersistentObservableBag for loading, and Wrap puts an existing list
 * inside one. The remaining members cast the object to IList of T or IEnumerable and delegate to
 * it. Only the persistent wrapper type sets it apart from RalsatraObservableListType.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate.Collection;
using NHibernate.Engine;
using NHibernate.Persister.Collection;
using NHibernate.UserTypes;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
    /// <summary>
    /// Adpater type to user RalsatraObservableList with NH (NH specific runtime support)
    /// </summary>
    public class RalsatraObservableListBagType<T> : IUserCollectionType
    {
        public bool Contains(object collection, object entity)
        {
            // A wrong collection or entity type surfaces here as InvalidCastException.
            return ((IList<T>)collection).Contains((T)entity);
        }

        public IEnumerable GetElements(object collection)
        {
            return (IEnumerable)collection;
        }

        public object IndexOf(object collection, object entity)
        {
            return ((IList<T>)collection).IndexOf((T)entity);
        }

        public object Instantiate(int anticipatedSize)
        {
            //'RalsatraObservableList' does not support automatic 'resize' (aka 'anticipateSize')

             return anticipatedSize >= 0 ? new RalsatraObservableList<T>(new List<T>(anticipatedSize)) : new RalsatraObservableList<T>();
        }

        public IPersistentCollection Instantiate(ISessionImplementor session, ICollectionPersister persister)
        {
            return new RalsatraPersistentObservableBag<T>(session);
        }

        public object ReplaceElements(object original, object target, ICollectionPersister persister, object owner, IDictionary copyCache, ISessionImplementor session)
        {
            var target2 = (IList<T>)target;

            // Target contents are discarded first; the original's elements are then appended in
            // enumeration order, each cast to T.
            target2.Clear();

            foreach (var o in ((IEnumerable)original))
            {
                target2.Add((T)o);
            }

            return target2;
        }

        /// <summary>
        /// Throws InvalidCastException unless the collection is an RalsatraObservableList of T.
        /// </summary>
        public IPersistentCollection Wrap(ISessionImplementor session, object collection)
        {
            return new RalsatraPersistentObservableBag<T>(session, (RalsatraObservableList<T>)collection);
        }
    }
}
