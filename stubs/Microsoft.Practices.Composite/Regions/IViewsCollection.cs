// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IViewsCollection.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>A live, observable list of views.</summary>
    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        bool Contains(object value);
    }
}
