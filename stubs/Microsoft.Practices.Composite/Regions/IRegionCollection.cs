// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IRegionCollection.
using System.Collections.Generic;

namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>The regions of a region manager, by name.</summary>
    public interface IRegionCollection : IEnumerable<IRegion>
    {
        IRegion this[string regionName] { get; }

        void Add(IRegion region);

        bool Remove(string regionName);

        bool ContainsRegionWithName(string regionName);
    }
}
