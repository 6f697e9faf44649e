namespace DraviTec.CoreApp.PluginManagement.Tests
{
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Practices.Composite.Modularity;
    using Microsoft.Practices.Unity;
    using Unity;

    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using Xunit;

    /// <summary>
    /// The bootstrapper's module catalogs. (The plug-in manager's own logic is not run here: a
    /// plug-in implements IPluginModule, which names WPF's ImageSource, and Mono can neither load
    /// such a type nor proxy the interface.)
    /// </summary>
    public class PluginManagementTests
    {
        /// <summary>
        /// The fixed modules (plug-in management first) come before the plug-in catalog; the
        /// folder scan adds only plug-ins (the application's folder here holds the plug-in
        /// management assembly and this one, neither with a plug-in), and by the time the
        /// plug-in modules run, the one plug-in manager is there for them to add themselves to.
        /// </summary>
        [Fact]
        public void FixedModulesRunBeforeThePluginModulesWhichFindThePluginManager()
        {
            var catalog = new AggregateModuleCatalog();
            var fixedModules = new ModuleCatalog();
            catalog.AddCatalog(fixedModules);
            fixedModules.AddModule(typeof(PluginManagementModule));
            var pluginModules = new PluginModuleCatalog();
            catalog.AddCatalog(pluginModules);
            pluginModules.AddModulesToContainerCatalog();
            pluginModules.AddModule(typeof(FirstPluginModule));
            pluginModules.AddModule(typeof(SecondPluginModule));

            Assert.Equal(new[] { "PluginManagementModule", "FirstPluginModule", "SecondPluginModule" }, catalog.Modules.Select(m => m.ModuleName));

            using (var container = new UnityContainer())
            {
                var managersSeen = new List<IPluginManager>();
                container.RegisterInstance(managersSeen);
                new ModuleManager(catalog, new UnityServiceLocator(container), null).Run();

                Assert.Equal(2, managersSeen.Count);
                Assert.All(managersSeen, manager => Assert.Same(container.Resolve<IPluginManager>(), manager));
            }
        }

        public class FirstPluginModule : IModule
        {
            private readonly IUnityContainer container;

            public FirstPluginModule(IUnityContainer container)
            {
                this.container = container;
            }

            public void Initialize()
            {
                this.container.Resolve<List<IPluginManager>>().Add(this.container.Resolve<IPluginManager>());
            }
        }

        public class SecondPluginModule : FirstPluginModule
        {
            public SecondPluginModule(IUnityContainer container)
                : base(container)
            {
            }
        }
    }
}
