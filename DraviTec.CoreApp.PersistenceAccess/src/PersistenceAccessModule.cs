namespace DraviTec.CoreApp.PersistenceAccess
{
    using Microsoft.Practices.Composite.Modularity;
    using Unity;
    using Unity.Lifetime;

    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.PersistenceAccess.Repositories;
    using DraviTec.CoreApp.PersistenceAccess.Services;

    /// <summary>
    /// The application's persistence module: registers the persistence initialization service
    /// (which the bootstrapper runs once the modules are loaded) and the audit trail repository.
    /// </summary>
    public class PersistenceAccessModule : IModule
    {
        private readonly IUnityContainer container;

        public PersistenceAccessModule(IUnityContainer container)
        {
            this.container = container;
        }

        public void Initialize()
        {
            this.container.RegisterType<IPersistenceInitializationService, PersistenceInitializationService>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IAuditTrailRepositoryProxy, AuditTrailRepositoryProxy>(new ContainerControlledLifetimeManager());
        }
    }
}
