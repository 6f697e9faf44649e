/*
 * Generic collection contract that adds bulk AddRange and RemoveRange to the collection,
 * collection-change and property-change interfaces it extends.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Utility.Collections
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;

    public interface IRalsatraObservableCollection<T> : ICollection<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        void AddRange(IEnumerable<T> items);

        bool RemoveRange(IEnumerable<T> items);
    }
}
