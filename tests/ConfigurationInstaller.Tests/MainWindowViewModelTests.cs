/*
 * Tests the installer's main view model: its OK and Back flags follow the progress, and its
 * labware merge (UpdateLabwareLibraryDb) brings the library copy in line with the bundle by
 * labware id. Each merge test reads labware through repository proxies from the view model's
 * container, then changes the library or the bundle with SQL so the two differ. It then runs the
 * merge and reads the library back to compare. Private steps and fields are reached by reflection.
 */
namespace ConfigurationInstaller.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using ConfigurationInstaller.RepositoryProxy;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using Unity;
    using Xunit;

    public class MainWindowViewModelTests
    {
        [Fact]
        public void OkAndBackAreEnabledOnlyOnceTheProgressReachesTheEnd()
        {
            // Only the progress setter and the two flags are used here, so no database setup is
            // made.
            var viewModel = new MainWindowViewModel();

            // 60 is a run still under way: both buttons must stay off until the progress reaches
            // 100.
            viewModel.ProgressPercentage = 60;
            Assert.False(viewModel.IsOKEnabled);
            Assert.False(viewModel.IsBackEnabled);

            viewModel.ProgressPercentage = 100;
            Assert.True(viewModel.IsOKEnabled);
            Assert.True(viewModel.IsBackEnabled);
        }

        /// <summary>
        /// The run's first step on the installed engine (its program, shipped config and database
        /// beside the tests): the library its SqlServerCeIdentDb names, copied as the run copies it,
        /// then merged.
        /// </summary>
        [Fact]
        public void FirstStepFindsTheLibraryFromTheShippedEngineConfigAndTheMergeUpdatesIt()
        {
            using (var databases = new LabwareDatabases())
            {
                string engine = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DraviTec.CoreEngine.Service.exe");
                // GetCurrentLabwareLibraryPath is given the engine program's path and returns the
                // library file named in that program's shipped configuration.
                var library = (string)typeof(MainWindowViewModel).GetMethod("GetCurrentLabwareLibraryPath", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(databases.ViewModel, new object[] { engine });
                // Overwrites the fixture's library with that file, so the merge below runs on the
                // library the first step found.
                File.Copy(library, Path.Combine(databases.Folder, LabwareDatabases.Library), true);

                databases.Call("UpdateLabwareLibraryDb");

                // The merge reports its result only through the private IsLabwareLibraryUpdated
                // field, read here by reflection.
                Assert.True((bool)typeof(MainWindowViewModel).GetField("IsLabwareLibraryUpdated", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(databases.ViewModel));
            }
        }

        [Fact]
        public void LabwareMergeUpdatesAndAddsTheShippedLabwareById()
        {
            using (var databases = new LabwareDatabases())
            {
                // Both proxies come from the view model's own container, so they read the same
                // files the merge writes. The tube and plate are taken before the library is
                // changed, so their values are the expected result.
                var tubes = databases.Container.Resolve<ITubeRepositoryProxy>();
                var plates = databases.Container.Resolve<IPlateRepositoryProxy>();
                Tube tube = tubes.FillPleTubes().First();
                Plate plate = plates.FillPlates().Last();
                // The library as an older bundle left it: the tube under another name, the plate missing.
                databases.Execute(LabwareDatabases.Library, "UPDATE Tube SET Name = 'Installed' WHERE TubeId = @id", tube.TubeId);
                foreach (string table in new[] { "SocketPlateMapping", "SegmentPlateMapping", "AvailablePlate" })
                {
                    // These tables point at the plate by its internal Id, so their rows are
                    // deleted before the plate row itself.
                    databases.Execute(LabwareDatabases.Library, "DELETE FROM " + table + " WHERE PlateId IN (SELECT Id FROM Plate WHERE PlateId = @id)", plate.PlateId);
                }

                databases.Execute(LabwareDatabases.Library, "DELETE FROM Plate WHERE PlateId = @id", plate.PlateId);

                databases.Call("UpdateLabwareLibraryDb");

                Assert.Equal(tube.Name, tubes.FillLLTubes().Single(t => t.TubeId == tube.TubeId).Name);
                // Sequence equality checks order as well as content, so the deleted plate must be
                // back and no extra plate may appear.
                Assert.Equal(plates.FillPlates().Select(p => p.PlateId), plates.FillLLPlates().Select(p => p.PlateId));
            }
        }

        [Fact]
        public void AddedPlateOnAnInstalledLayoutPointsToThatLayoutsCalibrationPosition()
        {
            using (var databases = new LabwareDatabases())
            {
                var plates = databases.Container.Resolve<IPlateRepositoryProxy>();
                Plate plate = plates.FillPlates().Single(p => p.PlateId == "P384");
                // The library without the plate, its layout's positions there under other Ids.
                foreach (string table in new[] { "SocketPlateMapping", "SegmentPlateMapping", "AvailablePlate" })
                {
                    databases.Execute(LabwareDatabases.Library, "DELETE FROM " + table + " WHERE PlateId IN (SELECT Id FROM Plate WHERE PlateId = @id)", plate.PlateId);
                }

                databases.Execute(LabwareDatabases.Library, "DELETE FROM Plate WHERE PlateId = @id", plate.PlateId);
                // Shifting the layout's position Ids by 1000 keeps their names but breaks id
                // matches with the bundle. A bundle position with Id 5 is then 1005 in the
                // library.
                databases.Execute(LabwareDatabases.Library, "UPDATE PlatePosition SET Id = Id + 1000 WHERE PlateLayoutId = @id", plate.PlateLayout.Id);

                databases.Call("UpdateLabwareLibraryDb");

                PlatePosition calibration = plates.FillLLPlates().Single(p => p.PlateId == plate.PlateId).XYCalibrationPositionId;
                // The added plate must point at the library's shifted position (bundle Id + 1000)
                // with the same name, not at the bundle's Id.
                Assert.Equal(plate.XYCalibrationPositionId.Id + 1000, calibration.Id);
                Assert.Equal(plate.XYCalibrationPositionId.Name, calibration.Name);
            }
        }

        [Fact]
        public void AddedPlateKeepsItsAccessory()
        {
            using (var databases = new LabwareDatabases())
            {
                var plates = databases.Container.Resolve<IPlateRepositoryProxy>();
                Plate plate = plates.FillPlates().Single(p => p.PlateId == "P384");
                // A bundle that links the plate to an accessory, and a library without the plate.
                databases.Execute(LabwareDatabases.Bundled, "INSERT INTO Accessory VALUES (1, 'LID', 'Lid', '1', 1, 1, 'Lid', @id)", 5.0);
                // The mapping refers to the plate by its internal Id, not by its PlateId text.
                databases.Execute(LabwareDatabases.Bundled, "INSERT INTO AccessoryPlateMapping (AccessoryId, PlateId) VALUES (1, @id)", plate.Id);
                databases.Execute(LabwareDatabases.Library, "INSERT INTO Accessory VALUES (1, 'LID', 'Lid', '1', 1, 1, 'Lid', @id)", 5.0);
                foreach (string table in new[] { "SocketPlateMapping", "SegmentPlateMapping", "AvailablePlate" })
                {
                    databases.Execute(LabwareDatabases.Library, "DELETE FROM " + table + " WHERE PlateId IN (SELECT Id FROM Plate WHERE PlateId = @id)", plate.PlateId);
                }

                databases.Execute(LabwareDatabases.Library, "DELETE FROM Plate WHERE PlateId = @id", plate.PlateId);

                databases.Call("UpdateLabwareLibraryDb");

                Assert.Equal("LID", plates.FillLLAccessoryPlateMapping().Single(m => m.Plate.PlateId == plate.PlateId).Accessory.AccessoryId);
            }
        }

        [Fact]
        public void AddedPlateKeepsItsContainerShape()
        {
            using (var databases = new LabwareDatabases())
            {
                var plates = databases.Container.Resolve<IPlateRepositoryProxy>();
                Plate plate = plates.FillPlates().Single(p => p.PlateId == "P384");
                // A bundle whose plate wells have a shape the library lacks, and a library without the plate.
                databases.Execute(LabwareDatabases.Bundled, "INSERT INTO Shape VALUES (3, @id)", "Conical");
                databases.Execute(LabwareDatabases.Bundled, "UPDATE LiquidContainerSpec SET ShapeId = 3 WHERE Id = @id", plate.LiquidContainerSpec.Id);
                foreach (string table in new[] { "SocketPlateMapping", "SegmentPlateMapping", "AvailablePlate" })
                {
                    databases.Execute(LabwareDatabases.Library, "DELETE FROM " + table + " WHERE PlateId IN (SELECT Id FROM Plate WHERE PlateId = @id)", plate.PlateId);
                }

                databases.Execute(LabwareDatabases.Library, "DELETE FROM Plate WHERE PlateId = @id", plate.PlateId);

                databases.Call("UpdateLabwareLibraryDb");

                Assert.Equal("Conical", plates.FillLLPlates().Single(p => p.PlateId == plate.PlateId).LiquidContainerSpec.Shape.Name);
            }
        }

        [Fact]
        public void UpdatedPlateMovedToAnInstalledLayoutPointsToThatLayoutsCalibrationPosition()
        {
            using (var databases = new LabwareDatabases())
            {
                var plates = databases.Container.Resolve<IPlateRepositoryProxy>();
                Plate plate = plates.FillPlates().Single(p => p.PlateId == "P96");
                // The library as an older bundle left it: the plate on the other layout, calibrated at its first position.
                databases.Execute(LabwareDatabases.Library, "UPDATE Plate SET PlateLayoutId = 2, XYCalibrationPositionId = 97 WHERE PlateId = @id", plate.PlateId);

                databases.Call("UpdateLabwareLibraryDb");

                // Ids can be compared directly because this plate's layout is installed unchanged,
                // the library being a copy of the same file.
                Assert.Equal(plate.XYCalibrationPositionId.Id, plates.FillLLPlates().Single(p => p.PlateId == plate.PlateId).XYCalibrationPositionId.Id);
            }
        }

        [Fact]
        public void UpdatedPlateMovedToANewLayoutPointsToThatLayoutsCalibrationPosition()
        {
            using (var databases = new LabwareDatabases())
            {
                var plates = databases.Container.Resolve<IPlateRepositoryProxy>();
                Plate plate = plates.FillPlates().Single(p => p.PlateId == "P384");
                // The library as an older bundle left it: the plate on the other layout, its own layout not installed.
                databases.Execute(LabwareDatabases.Library, "UPDATE Plate SET PlateLayoutId = 1, XYCalibrationPositionId = 1 WHERE PlateId = @id", plate.PlateId);
                // The positions are deleted before their layout, so no position row is left
                // pointing at a removed layout.
                databases.Execute(LabwareDatabases.Library, "DELETE FROM PlatePosition WHERE PlateLayoutId = @id", plate.PlateLayout.Id);
                databases.Execute(LabwareDatabases.Library, "DELETE FROM PlateLayout WHERE Id = @id", plate.PlateLayout.Id);

                databases.Call("UpdateLabwareLibraryDb");

                PlatePosition calibration = plates.FillLLPlates().Single(p => p.PlateId == plate.PlateId).XYCalibrationPositionId;
                // The merge must add the layout anew, so the test compares position and layout
                // names rather than Ids.
                Assert.Equal(plate.XYCalibrationPositionId.Name, calibration.Name);
                Assert.Equal(plate.PlateLayout.Name, calibration.PlateLayout.Name);
            }
        }
    }
}
