namespace DraviTec.CoreApp.PersistenceAccess.Services
{
    using NHibernate;
    using NHibernate.Cfg;
    using Unity;
    using Unity.Lifetime;

    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.NH.Persistence;

    using DraviTec.CoreApp.Infrastructure.Interfaces;

    /// <summary>
    /// Builds the application's session factory from the <c>hibernate-configuration</c> section of
    /// the application configuration (the audit trail database) and registers it, with its
    /// unit-of-work factory, in the container.
    /// </summary>
    public class PersistenceInitializationService : IPersistenceInitializationService
    {
        private readonly IUnityContainer container;

        public PersistenceInitializationService(IUnityContainer container)
        {
            this.container = container;
        }

        public void Initialize()
        {
            Configuration configuration = new Configuration().Configure();
            ISessionFactory sessionFactory = configuration.BuildSessionFactory();
            this.container.RegisterInstance<ISessionFactory>(sessionFactory, new ContainerControlledLifetimeManager());

            UnitOfWorkFactory unitOfWorkFactory = new UnitOfWorkFactory(this.container.Resolve<IRalsatraLoggerFacade>(), sessionFactory);
            this.container.RegisterInstance<IUnitOfWorkFactory>(unitOfWorkFactory, new ContainerControlledLifetimeManager());
        }
    }
}
