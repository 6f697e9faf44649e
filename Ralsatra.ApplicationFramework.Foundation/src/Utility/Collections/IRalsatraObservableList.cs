namespace Ralsatra.ApplicationFramework.Foundation.Utility.Collections
{
    using System.Collections.Generic;

    /// <summary>
    /// Typed list that raises change and property notifications, with bulk add and remove.
    /// </summary>
    public interface IRalsatraObservableList<T> : IList<T>, IRalsatraObservableCollection<T>
    {
    }
}
