// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IRegionBehaviorFactory.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>The default behaviours every adapted region gets, by key.</summary>
    public interface IRegionBehaviorFactory : IEnumerable<string>
    {
        void AddIfMissing(string behaviorKey, Type behaviorType);

        IRegionBehavior CreateFromKey(string key);
    }
}
