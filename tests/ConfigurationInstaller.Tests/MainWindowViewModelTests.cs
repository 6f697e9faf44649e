namespace ConfigurationInstaller.Tests
{
    using System.Linq;
    using ConfigurationInstaller.RepositoryProxy;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using Unity;
    using Xunit;

    public class MainWindowViewModelTests
    {
        [Fact]
        public void OkAndBackAreEnabledOnlyOnceTheProgressReachesTheEnd()
        {
            var viewModel = new MainWindowViewModel();

            viewModel.ProgressPercentage = 60;
            Assert.False(viewModel.IsOKEnabled);
            Assert.False(viewModel.IsBackEnabled);

            viewModel.ProgressPercentage = 100;
            Assert.True(viewModel.IsOKEnabled);
            Assert.True(viewModel.IsBackEnabled);
        }

        [Fact]
        public void LabwareMergeUpdatesAndAddsTheShippedLabwareById()
        {
            using (var databases = new LabwareDatabases())
            {
                var tubes = databases.Container.Resolve<ITubeRepositoryProxy>();
                var plates = databases.Container.Resolve<IPlateRepositoryProxy>();
                Tube tube = tubes.FillPleTubes().First();
                Plate plate = plates.FillPlates().Last();
                // The library as an older bundle left it: the tube under another name, the plate missing.
                databases.Execute(LabwareDatabases.Library, "UPDATE Tube SET Name = 'Installed' WHERE TubeId = @id", tube.TubeId);
                foreach (string table in new[] { "SocketPlateMapping", "SegmentPlateMapping", "AvailablePlate" })
                {
                    databases.Execute(LabwareDatabases.Library, "DELETE FROM " + table + " WHERE PlateId IN (SELECT Id FROM Plate WHERE PlateId = @id)", plate.PlateId);
                }

                databases.Execute(LabwareDatabases.Library, "DELETE FROM Plate WHERE PlateId = @id", plate.PlateId);

                databases.Call("UpdateLabwareLibraryDb");

                Assert.Equal(tube.Name, tubes.FillLLTubes().Single(t => t.TubeId == tube.TubeId).Name);
                Assert.Equal(plates.FillPlates().Select(p => p.PlateId), plates.FillLLPlates().Select(p => p.PlateId));
            }
        }
    }
}
