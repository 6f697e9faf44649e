// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IModule.
namespace Microsoft.Practices.Composite.Modularity
{
    /// <summary>A module: created by the container and initialised once by the module manager.</summary>
    public interface IModule
    {
        void Initialize();
    }
}
