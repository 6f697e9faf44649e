// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IRegionManager.
namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>Holds the named regions of a scope.</summary>
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        /// <summary>A new, empty region manager for a nested scope.</summary>
        IRegionManager CreateRegionManager();
    }
}
