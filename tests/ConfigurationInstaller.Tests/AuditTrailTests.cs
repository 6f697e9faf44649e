/*
 * Runs two private steps of the installer's view model by reflection, against a copy of the
 * shipped audit trail database, and then reads that copy with SQL Server Compact. The audit
 * message is written first and the labware merge runs second. The test then checks the first entry
 * in the copy and the private flag the merge sets.
 */
namespace ConfigurationInstaller.Tests
{
    using System;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Reflection;
    using Xunit;

    public class AuditTrailTests
    {
        /// <summary>
        /// OnOkExecute's first steps on the installed engine's shipped AuditTrail.sdf beside the
        /// library: the start entry, then the labware merge.
        /// </summary>
        [Fact]
        public void StartEntryIsWrittenToTheShippedAuditTrailBeforeTheLabwareMerge()
        {
            using (var databases = new LabwareDatabases())
            {
                string auditTrail = Path.Combine(databases.Folder, "AuditTrail.sdf");
                // The test copies the database into the fixture's temporary folder, so the shipped
                // file next to the test binaries is not changed. The folder is removed when the
                // fixture is disposed.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AuditTrail.sdf"), auditTrail);
                // The private path field must point at the copy before the next step runs, so that
                // the query below reads what that step wrote.
                typeof(MainWindowViewModel).GetField("installedAuditTrailPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(databases.ViewModel, auditTrail);

                typeof(MainWindowViewModel).GetMethod("SaveAuditTrailMessage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(databases.ViewModel, new object[] { true });
                databases.Call("UpdateLabwareLibraryDb");

                using (var connection = new SqlCeConnection("Data Source=" + auditTrail))
                using (var command = new SqlCeCommand("SELECT MessageId || ' ' || LogMessage FROM AuditTrailMessage", connection))
                {
                    connection.Open();
                    // ExecuteScalar gives only the first column of the first row, so this checks
                    // the first entry alone: message id 1111111, then the start text.
                    Assert.Equal("1111111 " + Resources.ErrorMessages.Config_Inst_Start, command.ExecuteScalar());
                }

                // The merge reports success only through this private flag, so the test reads it
                // by reflection.
                Assert.True((bool)typeof(MainWindowViewModel).GetField("IsLabwareLibraryUpdated", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(databases.ViewModel));
            }
        }
    }
}
