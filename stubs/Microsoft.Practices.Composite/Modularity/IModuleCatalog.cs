// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IModuleCatalog.
using System.Collections.Generic;

namespace Microsoft.Practices.Composite.Modularity
{
    /// <summary>The modules an application loads, in the order they are initialised.</summary>
    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        void Initialize();

        void AddModule(ModuleInfo moduleInfo);
    }
}
