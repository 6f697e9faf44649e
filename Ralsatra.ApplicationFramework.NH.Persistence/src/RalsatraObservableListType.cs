/*
 * Lets NHibernate map collections as RalsatraObservableList of T and persist them through
 * RalsatraPersistentObservableList. An empty persistent list comes from Instantiate(session,
 * persister), while Wrap encloses an existing RalsatraObservableList. Lookups and copying cast to
 * IList of T.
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
    /// Adpater type to user RalsatraObservableList with NH 
    /// </summary>
    public class RalsatraObservableListType<T> : IUserCollectionType
    {
        public bool Contains(object collection, object entity)
        {
            return ((IList<T>)collection).Contains((T)entity);
        }

        public IEnumerable GetElements(object collection)
        {
            return (IEnumerable)collection;
        }

        public object IndexOf(object collection, object entity)
        {
            // Returns the index boxed as object, -1 when the entity is absent.
            return ((IList<T>)collection).IndexOf((T)entity);
        }

        public object Instantiate(int anticipatedSize)
        {
            //'RalsatraObservableList' does not support automatic 'resize' (aka 'anticipateSize')

             return anticipatedSize >= 0 ? new RalsatraObservableList<T>(new List<T>(anticipatedSize)) : new RalsatraObservableList<T>();
        }

        public IPersistentCollection Instantiate(ISessionImplementor session, ICollectionPersister persister)
        {
            return new RalsatraPersistentObservableList<T>(session);
        }

        public object ReplaceElements(object original, object target, ICollectionPersister persister, object owner, IDictionary copyCache, ISessionImplementor session)
        {
            var target2 = (IList<T>)target;

            // Clearing before adding makes the target hold exactly the original's elements, in the
            // same order.
            target2.Clear();

            foreach (var o in ((IEnumerable)original))
            {
                target2.Add((T)o);
            }

            return target2;
        }

        /// <summary>
        /// The collection must be an RalsatraObservableList of T, otherwise the cast throws.
        /// </summary>
        public IPersistentCollection Wrap(ISessionImplementor session, object collection)
        {
            return new RalsatraPersistentObservableList<T>(session, (RalsatraObservableList<T>)collection);
        }
    }
}
