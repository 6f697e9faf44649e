/*
 * Test parallelisation is off for the assembly because EngineDatabase sets process-wide state: the
 * AppDomain's DataDirectory, the current directory and the static ServiceLocator provider. Each
 * EngineDatabase creates an empty LabwareLibrary.sdf in a new folder, registers null proxies for
 * monitoring and logging, and runs PersistenceInitializationService. On Dispose it closes the
 * session factory, disposes the container and removes the folder.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreEngine.PersistenceAccess.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using System.IO;
    using CommonServiceLocator;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.PersistenceAccess.Services;
    using Microsoft.Practices.Unity;
    using NHibernate;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Unity;

    /// <summary>
    /// A new, empty engine database in a folder of its own (the DataDirectory of the configured
    /// connection strings), initialised the way the engine's bootstrapper does it.
    /// </summary>
    public sealed class EngineDatabase : IDisposable
    {
        /// <summary>
        /// monitoringManager maps method names to return values for the monitoring proxy; null
        /// gives defaults for every call.
        /// </summary>
        public EngineDatabase(Dictionary<string, object> monitoringManager = null)
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Folder);
            // |DataDirectory| in a connection string resolves to this value, so the database file
            // created below lands in Folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", this.Folder);
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            using (var engine = new SqlCeEngine("Data Source=|DataDirectory|\\LabwareLibrary.sdf"))
            {
                engine.CreateDatabase();
            }

            this.Container = new UnityContainer();
            this.Container.RegisterInstance<IMonitoringManager>(NullProxy<IMonitoringManager>.Create(monitoringManager));
            this.Container.RegisterInstance<IRalsatraLoggerFacade>(NullProxy<IRalsatraLoggerFacade>.Create());
            IServiceLocator locator = new UnityServiceLocator(this.Container);
            ServiceLocator.SetLocatorProvider(() => locator);

            this.Service = new PersistenceInitializationService(this.Container);
            this.Service.Initialize();
        }

        public string Folder { get; private set; }

        public IUnityContainer Container { get; private set; }

        public PersistenceInitializationService Service { get; private set; }

        public ISessionFactory SessionFactory
        {
            // Resolved on each access.
            get { return this.Container.Resolve<ISessionFactory>(); }
        }

        public IUnitOfWork UnitOfWork()
        {
            return this.Container.Resolve<IUnitOfWorkFactory>().Create();
        }

        public void Dispose()
        {
            // The session factory is closed before the container that holds it is disposed.
            this.Container.Resolve<ISessionFactoryProxy>().Close();
            this.Container.Dispose();
            try
            {
                // An IOException leaves the folder behind rather than failing the test.
                Directory.Delete(this.Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
