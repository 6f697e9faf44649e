// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IRegionBehaviorCollection.
using System.Collections.Generic;

namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>The behaviours of a region by key; adding one attaches it to the region.</summary>
    public interface IRegionBehaviorCollection : IEnumerable<KeyValuePair<string, IRegionBehavior>>
    {
        void Add(string key, IRegionBehavior regionBehavior);

        bool ContainsKey(string key);
    }
}
