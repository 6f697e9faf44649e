// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IRegionBehavior.
namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>Behaviour attached to a region.</summary>
    public interface IRegionBehavior
    {
        IRegion Region { get; set; }

        void Attach();
    }
}
