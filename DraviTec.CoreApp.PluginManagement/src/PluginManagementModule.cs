namespace DraviTec.CoreApp.PluginManagement
{
    using Microsoft.Practices.Composite.Modularity;
    using Unity;
    using Unity.Lifetime;

    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.PluginManagement.Services.PluginManager;

    /// <summary>
    /// The plug-in management module: registers the one plug-in manager that the plug-in modules
    /// add themselves to when they are initialised. It comes first in the catalog, so that the
    /// manager is there before any plug-in module runs.
    /// </summary>
    public class PluginManagementModule : IModule
    {
        private readonly IUnityContainer container;

        public PluginManagementModule(IUnityContainer container)
        {
            this.container = container;
        }

        public void Initialize()
        {
            this.container.RegisterType<IPluginManager, PluginManager>(new ContainerControlledLifetimeManager());
        }
    }
}
