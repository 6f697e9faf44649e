/*
 * Checks two things the start reads before the shell shows: the splash image among the
 * application's ".g" resources, and AuditTrail.sdf. The database check works on a copy in a new
 * temporary folder and points the AppDomain's "DataDirectory" entry at that folder. It then starts
 * the persistence module, saves one audit message through its proxy and closes the session
 * factory. Finally it reads the table back over a plain SqlCeConnection, so the row is checked
 * without going through NHibernate.
 */
namespace DraviTec.CoreApp.Tests
{
    using System;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Resources;

    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.TestSupport.Utility;
    using Unity;

    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.AuditTrail;
    using DraviTec.CoreApp.PersistenceAccess;
    using Xunit;

    public class StartResourcesTests
    {
        /// <summary>
        /// What the start reads before the shell shows: the splash image, found as WPF's
        /// SplashScreen finds it (the lower-case path in the application's ".g" resources), and the
        /// AuditTrail.sdf beside the application, which the persistence module opens with the
        /// application's configuration and writes one message to.
        /// </summary>
        [Fact]
        public void TheSplashImageAndTheAuditTrailDatabaseShipWithTheApplication()
        {
            var resources = new ResourceManager("DraviTec.CoreApp.g", typeof(DraviTecBootstrapper).Assembly);
            using (Stream splash = resources.GetStream("Resources/Icons/QIAcubeHT-splash-screen.png".ToLowerInvariant()))
            {
                // Compares the first four bytes with the start of the PNG signature (0x89 followed
                // by "PNG"). If the lookup found no stream, splash is null and the test fails on
                // the first ReadByte.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new[] { (byte)splash.ReadByte(), (byte)splash.ReadByte(), (byte)splash.ReadByte(), (byte)splash.ReadByte() });
            }

            // The GUID in "N" form gives each run its own folder, and the shipped database beside
            // the test assembly is never written to.
            string folder = Path.Combine(Path.GetTempPath(), "audittrail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AuditTrail.sdf"), Path.Combine(folder, "AuditTrail.sdf"));
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            try
            {
                using (var container = new UnityContainer())
                {
                    container.RegisterInstance<IRalsatraLoggerFacade>(new ConsoleLogger());
                    new PersistenceAccessModule(container).Initialize();
                    // Runs only after the module's Initialize, which registers the service being
                    // resolved here.
                    container.Resolve<IPersistenceInitializationService>().Initialize();
                    container.Resolve<IAuditTrailRepositoryProxy>().SaveAuditTrailMessage(new AuditTrailMessage { LogMessage = "Application started", LogTime = DateTime.Now, UserId = "administrator" });
                    // Releases the factory's connections before the file is opened directly below
                    // and then deleted in the finally block.
                    container.Resolve<NHibernate.ISessionFactory>().Close();
                }

                using (var connection = new SqlCeConnection("Data Source=" + Path.Combine(folder, "AuditTrail.sdf")))
                using (var command = new SqlCeCommand("SELECT group_concat(LogMessage) FROM AuditTrailMessage", connection))
                {
                    connection.Open();
                    // group_concat joins every LogMessage in the table. The result equals this one
                    // text only if the saved row is the table's only row.
                    Assert.Equal("Application started", command.ExecuteScalar());
                }
            }
            finally
            {
                // Clears the entry so later code in the same AppDomain does not resolve to a
                // folder that is about to be deleted.
                AppDomain.CurrentDomain.SetData("DataDirectory", null);
                Directory.Delete(folder, true);
            }
        }
    }
}
