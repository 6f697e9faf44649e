// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): ModuleCatalog.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Composite.Modularity
{
    /// <summary>A catalog filled in code; modules keep the order in which they were added.</summary>
    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<ModuleInfo> modules = new List<ModuleInfo>();

        public virtual IEnumerable<ModuleInfo> Modules
        {
            get { return modules; }
        }

        /// <summary>
        /// Empty in this stub, unlike Prism's catalog, which validates its modules here and throws
        /// on duplicate names.
        /// </summary>
        public virtual void Initialize()
        {
        }

        public virtual void AddModule(ModuleInfo moduleInfo)
        {
            if (moduleInfo == null)
            {
                throw new ArgumentNullException("moduleInfo");
            }

            modules.Add(moduleInfo);
        }

        public ModuleCatalog AddModule(Type moduleType)
        {
            if (moduleType == null)
            {
                throw new ArgumentNullException("moduleType");
            }

            AddModule(new ModuleInfo(moduleType.Name, moduleType.AssemblyQualifiedName));
            return this;
        }
    }
}
