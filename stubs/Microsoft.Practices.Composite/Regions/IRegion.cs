// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IRegion.
namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>A named place that holds views, some of them active.</summary>
    public interface IRegion
    {
        IViewsCollection Views { get; }

        IViewsCollection ActiveViews { get; }

        string Name { get; set; }

        IRegionManager RegionManager { get; set; }

        IRegionBehaviorCollection Behaviors { get; }

        IRegionManager Add(object view);

        /// <summary>
        /// Adds a view; with <paramref name="createRegionManagerScope"/> the view gets a new region
        /// manager of its own, which is returned, else the region's manager is returned.
        /// </summary>
        IRegionManager Add(object view, string viewName, bool createRegionManagerScope);

        void Remove(object view);

        void Activate(object view);

        void Deactivate(object view);
    }
}
