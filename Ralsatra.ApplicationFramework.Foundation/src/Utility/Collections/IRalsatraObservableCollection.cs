/*
 * Non-generic bulk add and remove contract; unlike the generic one, it has no property-change
 * notification.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Utility.Collections
{
    using System.Collections;
    using System.Collections.Specialized;

    public interface IRalsatraObservableCollection
        : ICollection, INotifyCollectionChanged
    {
        void AddRange(IEnumerable items);

        bool RemoveRange(IEnumerable items);
    }
}
