// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IRegionAdapter.
namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>Creates a region for a control and connects the two.</summary>
    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }
}
