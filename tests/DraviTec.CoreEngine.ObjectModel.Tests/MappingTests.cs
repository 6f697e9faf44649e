/*
 * Checks through NHibernate and a new SQL Server CE file that a segment's Index counts from 1
 * within its own adapter. Two adapters with two segments each are saved in one transaction, and A2
 * is read back in a fresh session.
 */
namespace DraviTec.CoreEngine.ObjectModel.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using NHibernate;
    using NHibernate.Cfg;
    using Xunit;

    public class MappingTests
    {
        [Fact]
        public void SegmentIndexCountsTheSegmentsOfItsAdapterFromOne()
        {
            // A GUID name gives each run its own database file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
            using (var engine = new System.Data.SqlServerCe.SqlCeEngine("Data Source=" + file))
            {
                engine.CreateDatabase();
            }

            Configuration configuration = new Configuration().Configure(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hibernate.cfg.xml"));
            configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionString, "Data Source=" + file);
            using (ISessionFactory factory = configuration.BuildSessionFactory())
            {
                using (ISession session = factory.OpenSession())
                using (ITransaction tx = session.BeginTransaction())
                {
                    foreach (string adapterId in new[] { "A1", "A2" })
                    {
                        var adapter = new Adapter { AdapterId = adapterId };
                        // Index is left unset, so the values read back come from the mapping.
                        adapter.SegmentList.Add(new Segment { Adapter = adapter });
                        adapter.SegmentList.Add(new Segment { Adapter = adapter });
                        session.Save(adapter);
                    }

                    tx.Commit();
                }

                // A second session loads the adapter from the database rather than from the first
                // session's cache.
                using (ISession session = factory.OpenSession())
                {
                    Adapter adapter = session.QueryOver<Adapter>().Where(a => a.AdapterId == "A2").SingleOrDefault();
                    // A2's segments were saved after A1's, yet they read back as 1 and 2, not 3
                    // and 4.
                    Assert.Equal(new[] { 1, 2 }, adapter.SegmentList.OrderBy(s => s.Id).Select(s => s.Index));
                }
            }

            File.Delete(file);
        }
    }
}
