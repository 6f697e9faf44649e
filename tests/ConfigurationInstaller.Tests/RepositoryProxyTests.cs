/*
 * Checks which of the fixture's two database copies each repository proxy method reads or writes.
 * PLE-LL.sdf is the bundle and LabwareLibrary.sdf is the library; both start as copies of the same
 * shipped file. Each test builds a new fixture and resolves a proxy from the view model's Unity
 * container. It then changes one database, either directly with SQL or through a proxy method.
 * Finally it compares what the proxy's read methods return from each copy.
 */
namespace ConfigurationInstaller.Tests
{
    using System.Linq;
    using ConfigurationInstaller.RepositoryProxy;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using Unity;
    using Xunit;

    public class RepositoryProxyTests
    {
        [Fact]
        public void TubeProxyReadsTheBundleAndTheLibraryEachFromItsOwnDatabase()
        {
            using (var databases = new LabwareDatabases())
            {
                var proxy = databases.Container.Resolve<ITubeRepositoryProxy>();
                // Single() requires exactly one manufacturer in the shipped file. Because the two
                // copies start identical, the Id read from the bundle also addresses the same row
                // in the library.
                Manufacturer bundled = proxy.FillTubeManufacturer().Single();

                // The library is renamed with raw SQL and the bundle is left as it was. The copies
                // then differ, so each read below shows which file it came from.
                databases.Execute(LabwareDatabases.Library, "UPDATE Manufacturer SET Name = 'Installed' WHERE Id = @id", bundled.Id);

                Assert.Equal(bundled.Name, proxy.FillTubeManufacturer().Single().Name);
                Assert.Equal("Installed", proxy.FillLLTubeManufacturer().Single().Name);
            }
        }

        [Fact]
        public void CopiedManufacturerKeepsItsIdInTheLibrary()
        {
            using (var databases = new LabwareDatabases())
            {
                var proxy = databases.Container.Resolve<ITubeRepositoryProxy>();

                // The Id is given explicitly as 7. The check below finds the saved row by name and
                // expects it to still carry that key.
                proxy.SaveManufacturer(new Manufacturer { Id = 7, Name = "Copied" });

                var copied = proxy.FillLLTubeManufacturer().Single(m => m.Name == "Copied");
                Assert.Equal(7, copied.Id);
            }
        }

        [Fact]
        public void CopiedCategoryWithoutDescriptionIsStoredWithAnEmptyOne()
        {
            using (var databases = new LabwareDatabases())
            {
                var proxy = databases.Container.Resolve<IAdapterRepositoryProxy>();

                proxy.SaveCategory(new Category { Id = 7, Name = "Copied" });

                // A category saved with no Description reads back as string.Empty, not null. The
                // save goes only to the database that FillAdapterCategory reads;
                // FillPleAdapterCategory does not see it.
                Assert.Equal(string.Empty, proxy.FillAdapterCategory().Single(c => c.Id == 7).Description);
                Assert.DoesNotContain(proxy.FillPleAdapterCategory(), c => c.Id == 7);
            }
        }

        [Fact]
        public void UpdatedTubeIsWrittenToTheLibraryOnly()
        {
            using (var databases = new LabwareDatabases())
            {
                var proxy = databases.Container.Resolve<ITubeRepositoryProxy>();
                Tube installed = proxy.FillLLTubes().Single(t => t.TubeId == "T1500");
                // The bundled name is captured before the edit because the same Tube object is
                // changed and saved below.
                string bundled = installed.Name;

                installed.Name = "Updated";
                proxy.UpdateTube(installed);

                Assert.Equal("Updated", proxy.FillLLTubes().Single(t => t.TubeId == "T1500").Name);
                // The bundle still returns its original name, so UpdateTube wrote to the library
                // only.
                Assert.Equal(bundled, proxy.FillPleTubes().Single(t => t.TubeId == "T1500").Name);
            }
        }
    }
}
