// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IModuleManager.
namespace Microsoft.Practices.Composite.Modularity
{
    /// <summary>Loads and initialises the modules of the catalog.</summary>
    public interface IModuleManager
    {
        void Run();
    }
}
