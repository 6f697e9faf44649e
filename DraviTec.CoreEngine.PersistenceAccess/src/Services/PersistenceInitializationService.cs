/*
 * Sets up NHibernate persistence over SQL Server Compact from the application config and registers
 * the results in a Unity container. A custom configuration section names entries in
 * connectionStrings. GetConnectionStringFor picks the main database, the audit trail, or another
 * file in the main database's folder. ConfigurePersistence loads hibernate.cfg.xml and overrides
 * its connection string. Initialize builds the session factory, wraps it in a proxy and creates a
 * unit-of-work factory wired back into that proxy. The container must already hold an
 * IMonitoringManager at construction and an IRalsatraLoggerFacade when Initialize runs.
 */
namespace DraviTec.CoreEngine.PersistenceAccess.Services
{
    using System.Linq;
    
    using Infrastructure.Interfaces;

    using Unity;
    using Unity.Lifetime;
    using Microsoft.Practices.Unity.InterceptionExtension;
    
    using NHibernate;
    using NHibernate.Cfg;
    using Configuration = NHibernate.Cfg.Configuration;

    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    
    using Ralsatra.ApplicationFramework.NH.Persistence;

    using System;

    using System.Data.SqlServerCe;
    using System.Configuration;

    using DraviTec.CoreEngine.PersistenceAccess.Configuration;

    public class PersistenceInitializationService: IPersistenceInitializationService
    {
        private readonly IUnityContainer container;
        /// <summary>
        /// File name of the main database, without its folder, taken once at construction and used
        /// only by IsProductionDatabaseName.
        /// </summary>
        private readonly string databaseName;
        private IMonitoringManager logger;

        public PersistenceInitializationService(IUnityContainer container)
        {
            this.container = container;
            this.logger = this.container.Resolve<IMonitoringManager>();

            PersistenceConfigurationSection config = (PersistenceConfigurationSection) ConfigurationManager.GetSection(Constants.Entry.PersistenceConfig);
            string connectionString = ConfigurationManager.ConnectionStrings[config.ConnectionStringName].ConnectionString;
            SqlCeConnectionStringBuilder databaseConnectionStringBuilder = new SqlCeConnectionStringBuilder(connectionString);
            // Keeps the text after the last backslash, so a DataSource of C:\Data\Main.sdf stores
            // Main.sdf.
            this.databaseName = databaseConnectionStringBuilder.DataSource.Split('\\').Last();
        }

        /// <summary>
        /// Unity interception policies can match methods by this tag.
        /// </summary>
        [Tag("ServiceCall")]
        public Configuration ConfigurePersistence()
        {
            // Passing null makes GetConnectionStringFor use the main connection string unchanged.
            return ConfigurePersistence(null);
        }

        [Tag("ServiceCall")]
        public Configuration ConfigurePersistence(string databaseName)
        {            
            string connectionString = this.GetConnectionStringFor(databaseName);

            // Settings and mappings come from hibernate.cfg.xml, but the connection string set
            // next replaces whatever that file holds.
            Configuration configuration = new Configuration().Configure("hibernate.cfg.xml");
            configuration.SetProperty(global::NHibernate.Cfg.Environment.ConnectionString, connectionString);
            // With on_close, a session keeps its ADO.NET connection until the session is closed.
            configuration.SetProperty(global::NHibernate.Cfg.Environment.ReleaseConnections, "on_close");

            return configuration;
        }

        [Tag("ServiceCall")]
        public string GetConnectionStringFor(string databaseName)
        {
            PersistenceConfigurationSection config = (PersistenceConfigurationSection) ConfigurationManager.GetSection(Constants.Entry.PersistenceConfig);
            SqlCeConnectionStringBuilder databaseConnectionStringBuilder;

            // A null or empty name selects the main database, any other name the database file of
            // that name beside it (the name IsProductionDatabaseName compares, e.g. "PLE-LL.sdf").
            if (databaseName == Constants.General.AuditTrail)
            {
                // A name equal to Constants.General.AuditTrail uses the separate audit-trail
                // connection string and skips the file-name swap below.
                string auditTrailConnectionString = ConfigurationManager.ConnectionStrings[config.AuditTrailConnectionStringName].ConnectionString;
                databaseConnectionStringBuilder = new SqlCeConnectionStringBuilder(auditTrailConnectionString);
            }
            else
            {
                string connectionString = ConfigurationManager.ConnectionStrings[config.ConnectionStringName].ConnectionString;
                databaseConnectionStringBuilder = new SqlCeConnectionStringBuilder(connectionString);
                if (!string.IsNullOrEmpty(databaseName))
                {
                    string dataSource = databaseConnectionStringBuilder.DataSource;
                    // Keeps the folder up to and including the last backslash and appends the
                    // given name, so C:\Data\Main.sdf with Other.sdf becomes C:\Data\Other.sdf.
                    // With no backslash, LastIndexOf gives -1 and the DataSource becomes just the
                    // name.
                    databaseConnectionStringBuilder.DataSource = dataSource.Substring(0, dataSource.LastIndexOf('\\') + 1) + databaseName;
                }
            }
           
            return databaseConnectionStringBuilder.ToString();
        }

        [Tag("ServiceCall")]
        public void Initialize() 
        {
            try
            {
                Configuration configuration = this.ConfigurePersistence();


                ISessionFactory sessionFactory = configuration.BuildSessionFactory();

                // This registration is replaced by the proxy registered as ISessionFactory just
                // below.
                this.container.RegisterInstance<ISessionFactory>(configuration.BuildSessionFactory());

                SessionFactoryProxy sessionFactoryProxy = new SessionFactoryProxy(sessionFactory as NHibernate.Engine.ISessionFactoryImplementor, this, this.container.Resolve<IRalsatraLoggerFacade>());

                // register the proxy as ISessionFactory to give the opportunity for overriding the game, the actual call to the NH.SessionFacrtory happening over the injection to an NH object...
                this.container.RegisterInstance<ISessionFactory>(sessionFactoryProxy, new ContainerControlledLifetimeManager());

                // The same proxy instance is also exposed under its own interface, so both
                // registrations resolve one object.
                this.container.RegisterInstance<ISessionFactoryProxy>(sessionFactoryProxy, new ContainerControlledLifetimeManager());

                // By now ISessionFactory resolves to the proxy, so the unit-of-work factory opens
                // sessions through it.
                UnitOfWorkFactory unitOfWorkFactory = new UnitOfWorkFactory(this.container.Resolve<IRalsatraLoggerFacade>(), this.container.Resolve<ISessionFactory>());                
                this.container.RegisterInstance<IUnitOfWorkFactory>(unitOfWorkFactory, new ContainerControlledLifetimeManager());
                this.container.RegisterInstance<ISessionLifetimeObserver>(unitOfWorkFactory, new ContainerControlledLifetimeManager());

                // Wires the unit-of-work factory back into the proxy. The two objects reference
                // each other, so this has to follow both constructions.
                sessionFactoryProxy.InitializeUnitOfWorkFactory(unitOfWorkFactory);

            }
            catch (SqlCeException ex)
            {
                // Only SqlCeException is logged here before being rethrown; other exceptions pass
                // through unlogged.
                this.logger.Log(DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Exception, ex);
                throw;
            }
        }

        [Tag("ServiceCall")]
        public bool IsProductionDatabaseName(string databaseName)
        {
            // Case-insensitive match against the file name alone, so main.SDF matches a stored
            // Main.sdf whatever folder it lives in.
            return this.databaseName.ToUpperInvariant() == databaseName.ToUpperInvariant();
        }
    }
}
