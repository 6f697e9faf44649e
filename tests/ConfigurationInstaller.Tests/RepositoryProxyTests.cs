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
                databases.Store(LabwareDatabases.Bundled, new Manufacturer { Name = "Bundled" });
                databases.Store(LabwareDatabases.Library, new Manufacturer { Name = "Installed" });
                var proxy = new TubeRepositoryProxy(databases.SessionFactoryProxy, databases.Logger, new UnityContainer());

                Assert.Equal(new[] { "Bundled" }, proxy.FillTubeManufacturer().Select(m => m.Name));
                Assert.Equal(new[] { "Installed" }, proxy.FillLLTubeManufacturer().Select(m => m.Name));
            }
        }

        [Fact]
        public void CopiedManufacturerKeepsItsIdInTheLibrary()
        {
            using (var databases = new LabwareDatabases())
            {
                databases.Store(LabwareDatabases.Library, new Manufacturer { Name = "Installed" });
                var proxy = new TubeRepositoryProxy(databases.SessionFactoryProxy, databases.Logger, new UnityContainer());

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
                databases.Store(LabwareDatabases.Bundled, new Category { Name = "Bundled" });
                var proxy = new AdapterRepositoryProxy(databases.SessionFactoryProxy, databases.Logger, new UnityContainer());

                proxy.SaveCategory(new Category { Id = 3, Name = "Copied" });

                var copied = proxy.FillAdapterCategory().Single();
                Assert.Equal(3, copied.Id);
                Assert.Equal(string.Empty, copied.Description);
                Assert.Equal(new[] { "Bundled" }, proxy.FillPleAdapterCategory().Select(c => c.Name));
            }
        }
    

        [Fact]
        public void UpdatedTubeIsWrittenToTheLibraryOnly()
        {
            using (var databases = new LabwareDatabases())
            {
                databases.Store(LabwareDatabases.Bundled, Tube("T1", "Bundled"));
                databases.Store(LabwareDatabases.Library, Tube("T1", "Installed"));
                var proxy = new TubeRepositoryProxy(databases.SessionFactoryProxy, databases.Logger, new UnityContainer());
                Tube installed = proxy.FillLLTubes().Single();

                installed.Name = "Updated";
                proxy.UpdateTube(installed);

                Assert.Equal("Updated", proxy.FillLLTubes().Single().Name);
                Assert.Equal("Bundled", proxy.FillPleTubes().Single().Name);
            }
        }

        internal static object[] Tube(string tubeId, string name)
        {
            var manufacturer = new Manufacturer { Name = "Maker" };
            var image = new InstrumentImage { ImageName = "tube.png", Image = new byte[] { 1 } };
            var shape = new Shape { Name = "Round" };
            var spec = new LiquidContainerSpec { Capacity = 1.5, Shape = shape };
            var tube = new Tube { TubeId = tubeId, Name = name, Manufacturer = manufacturer, InstrumentImage = image, LiquidContainerSpec = spec };
            return new object[] { manufacturer, image, shape, spec, tube };
        }
    }
}
