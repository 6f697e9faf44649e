/*
 * Checks the persistence path from module registration to the database. A fresh SQL Server Compact
 * file is created in a temporary folder that the DataDirectory substitution points to.
 * PersistenceAccessModule registers its services and the persistence initialization service runs.
 * A message saved through the audit trail repository is then read back with a plain NHibernate
 * session. The logger is a RealProxy that answers every call on IRalsatraLoggerFacade with a null
 * return.
 */
namespace DraviTec.CoreApp.PersistenceAccess.Tests
{
    using System;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Linq;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;

    using NHibernate;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Unity;

    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.AuditTrail;
    using Xunit;

    public class AuditTrailTests
    {
        /// <summary>
        /// The module registers the services; the persistence initialization (run by the
        /// bootstrapper after the modules) builds the session factory from the configuration, and
        /// an audit trail message saved through the repository is in the database.
        /// </summary>
        [Fact]
        public void SavedAuditTrailMessageIsInTheDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "coreapp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // |DataDirectory| in a connection string is replaced by this AppDomain value, so the
            // database file below lands in the temporary folder. The test relies on the module's
            // configuration resolving to the same file.
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            using (var engine = new SqlCeEngine("Data Source=|DataDirectory|\\AuditTrail.sdf"))
            {
                // Creates an empty database file. The engine is disposed straight away so the file
                // is not held open.
                engine.CreateDatabase();
            }

            try
            {
                using (var container = new UnityContainer())
                {
                    // The container holds the transparent proxy cast to the interface, not the
                    // RealProxy object itself.
                    container.RegisterInstance<IRalsatraLoggerFacade>((IRalsatraLoggerFacade)new NullLogger().GetTransparentProxy());
                    new PersistenceAccessModule(container).Initialize();
                    // Run after the module's Initialize, matching the order the summary gives for
                    // the bootstrapper.
                    container.Resolve<IPersistenceInitializationService>().Initialize();

                    // A fixed time with whole seconds, so that Equal can compare the stored value
                    // exactly.
                    var logTime = new DateTime(2020, 5, 4, 3, 2, 1);
                    container.Resolve<IAuditTrailRepositoryProxy>().SaveAuditTrailMessage(new AuditTrailMessage { Context = 2, LogMessage = "Application started", LogTime = logTime, MessageId = 17, UserId = "admin" });

                    using (ISession session = container.Resolve<ISessionFactory>().OpenSession())
                    {
                        // Single fails unless exactly one row exists, so the save must have
                        // written one message.
                        var saved = session.QueryOver<AuditTrailMessage>().List().Single();
                        // Comparing two arrays checks each field in order and reports every
                        // mismatch in one assertion.
                        Assert.Equal(new object[] { 2, "Application started", logTime, 17, "admin" }, new object[] { saved.Context, saved.LogMessage, saved.LogTime, saved.MessageId, saved.UserId });
                    }

                    // The factory is closed before the finally block deletes the folder that holds
                    // the database file.
                    container.Resolve<ISessionFactory>().Close();
                }
            }
            finally
            {
                // Deletes recursively, removing the database file together with the folder.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>A logger that logs nothing.</summary>
        private class NullLogger : RealProxy
        {
            public NullLogger()
                : base(typeof(IRalsatraLoggerFacade))
            {
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // Every call returns null with no out arguments, whatever method was called.
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
