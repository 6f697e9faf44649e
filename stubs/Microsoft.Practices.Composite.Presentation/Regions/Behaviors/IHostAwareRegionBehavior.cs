// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): IHostAwareRegionBehavior.
using System.Windows;
using Microsoft.Practices.Composite.Regions;

namespace Microsoft.Practices.Composite.Presentation.Regions.Behaviors
{
    /// <summary>A region behaviour that is told which control hosts the region.</summary>
    public interface IHostAwareRegionBehavior : IRegionBehavior
    {
        DependencyObject HostControl { get; set; }
    }
}
