namespace DraviTec.CoreApp.PluginManagement
{
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Practices.Composite.Modularity;

    /// <summary>
    /// A catalog made of other catalogs: its modules are theirs, in the order the catalogs were
    /// added. Modules added to it directly go into its first, own catalog.
    /// </summary>
    public class AggregateModuleCatalog : IModuleCatalog
    {
        private readonly List<IModuleCatalog> catalogs = new List<IModuleCatalog>();

        public AggregateModuleCatalog()
        {
            this.catalogs.Add(new ModuleCatalog());
        }

        public IEnumerable<ModuleInfo> Modules
        {
            get { return this.catalogs.SelectMany(catalog => catalog.Modules); }
        }

        public void AddCatalog(IModuleCatalog catalog)
        {
            this.catalogs.Add(catalog);
        }

        public void Initialize()
        {
            foreach (IModuleCatalog catalog in this.catalogs)
            {
                catalog.Initialize();
            }
        }

        public void AddModule(ModuleInfo moduleInfo)
        {
            this.catalogs[0].AddModule(moduleInfo);
        }
    }
}
