// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): ModuleInfo.
namespace Microsoft.Practices.Composite.Modularity
{
    /// <summary>Describes a module: its name and the assembly-qualified name of its type.</summary>
    public class ModuleInfo
    {
        public ModuleInfo(string moduleName, string moduleType)
        {
            ModuleName = moduleName;
            ModuleType = moduleType;
        }

        public string ModuleName { get; set; }

        public string ModuleType { get; set; }
    }
}
