// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IRegionViewRegistry.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>Views registered for regions by name.</summary>
    public interface IRegionViewRegistry
    {
        event EventHandler<ViewRegisteredEventArgs> ContentRegistered;

        IEnumerable<object> GetContents(string regionName);

        void RegisterViewWithRegion(string regionName, Type viewType);

        void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate);
    }
}
