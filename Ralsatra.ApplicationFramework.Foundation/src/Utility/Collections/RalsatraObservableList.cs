namespace Ralsatra.ApplicationFramework.Foundation.Utility.Collections
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Observable list; NHibernate maps it through RalsatraObservableListType, which wraps it in a
    /// persistent list that forwards this list's notifications.
    /// </summary>
    [Serializable]
    public class RalsatraObservableList<T> : RalsatraObservableCollection<T>, IRalsatraObservableList<T>
    {
        public RalsatraObservableList()
        {
        }

        public RalsatraObservableList(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public RalsatraObservableList(List<T> list)
            : base(list)
        {
        }

        /// <summary>
        /// Sorts the list with the comparer and raises one Reset notification.
        /// </summary>
        /// <param name="comparer">The comparer.</param>
        public void Sort(IComparer<T> comparer)
        {
            this.CheckReentrancy();
            var sorted = new List<T>(this.Items);
            sorted.Sort(comparer);
            this.Items.Clear();
            foreach (var item in sorted)
            {
                this.Items.Add(item);
            }

            this.OnBulkChanged();
        }
    }
}
