// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): ViewRegisteredEventArgs.
using System;

namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>Tells which view was registered for which region.</summary>
    public class ViewRegisteredEventArgs : EventArgs
    {
        public ViewRegisteredEventArgs(string regionName, Func<object> getViewDelegate)
        {
            RegionName = regionName;
            GetView = getViewDelegate;
        }

        public string RegionName { get; private set; }

        public Func<object> GetView { get; private set; }
    }
}
