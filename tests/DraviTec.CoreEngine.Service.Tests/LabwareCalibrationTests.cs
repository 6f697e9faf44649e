/*
 * Drives the labware-manager and calibration contracts with filters and arguments built as the
 * application's pages build them, against the shipped labware library. The engine is shared across
 * the collection, but each test gets its own instance of this class and so opens its own labware
 * and calibration proxies. Tests that change shared state, such as MB's availability, socket A1,
 * the tip-detector sockets or the robot's position, either put it back or home the axes before
 * asserting. Moves go through the calibration proxy, and positions are checked on the static
 * RobotState.
 */
namespace DraviTec.CoreEngine.Service.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure;
    using Xunit;

    /// <summary>
    /// The labware manager's and the calibration plug-in's pages, through the contracts with the
    /// arguments the pages build, on the shipped library.
    /// </summary>
    [Collection("Engine")]
    public class LabwareCalibrationTests
    {
        /// <summary>
        /// This is the engine shared by the "Engine" collection, used here to open further proxies.
        /// </summary>
        private readonly RunningEngine engine;

        /// <summary>
        /// The labware proxy is opened in the constructor and used by each test of this instance.
        /// </summary>
        private readonly ICoreEngineLabwareManagementProxy labware;

        /// <summary>
        /// The calibration proxy is opened in the same way and is used for the moves, saves, status
        /// checks and exports.
        /// </summary>
        private readonly ICoreEngineCalibrationProxy calibration;

        public LabwareCalibrationTests(RunningEngine engine)
        {
            this.engine = engine;
            this.labware = engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement");
            this.calibration = engine.Open<ICoreEngineCalibrationProxy>("Calibration");
        }

        [Fact]
        public void TheLabwareManagersResetFilterListsTheLibraryAndAChosenSocketNarrowsIt()
        {
            // As ResetFilterOption leaves it: every socket is DraviTec.CoreApp.Configuration's Labels.All_lbl, "All"; no instrument.
            var filter = new LabwareManagerFilterOption { CategoryId = -1, ManufacturerId = -1, InstrumentId = -1, SocketName = "All", Name = string.Empty, PartNumber = string.Empty, TubeSize = TubeSize.None, AvailableLabwareOnly = true };

            // With "All" and no category, manufacturer or instrument, both library plates and both
            // adapters are listed.
            Assert.Equal(new[] { "P384", "P96" }, this.labware.GetAllPlateForLabwareManager(filter, true).Select(p => p.PlateId).OrderBy(id => id));
            Assert.Equal(new[] { "MB", "RB" }, this.labware.GetAllAdapterForLabwareManager(filter).Select(a => a.AdapterId).OrderBy(id => id));
            // Naming socket B2 leaves only P96, the plate compatible with it.
            filter.SocketName = "B2";
            Assert.Equal("P96", this.labware.GetAllPlateForLabwareManager(filter, true).Single().PlateId);
            // Naming socket R1 leaves only RB, the adapter compatible with it.
            filter.SocketName = "R1";
            Assert.Equal("RB", this.labware.GetAllAdapterForLabwareManager(filter).Single().AdapterId);
        }

        [Fact]
        public void TheAdapterStepListsTheAdaptersWithTheReagentSocketAndSavesOne()
        {
            // As AdapterViewModel lists them and LabwareManagerViewModel saves the one toggled.
            IList<LabwareAvailability> adapters = this.labware.GetAvailableLabware(FilterOption.None);
            // The test takes MB from the list fetched with FilterOption.None, which must therefore
            // include the adapters.
            LabwareAvailability mixingBlock = adapters.Single(a => a.LabwareId == "MB");
            mixingBlock.IsCurrentlyAvailable = false;
            // Only the toggled item is sent, under FilterOption.AdaptersTubes, as the manager
            // saves a single change.
            bool saved = this.labware.SaveLabwareAvailability(new List<LabwareAvailability> { mixingBlock }, FilterOption.AdaptersTubes);
            // The availability is read back from the engine before it is restored, so the false
            // seen here is the stored value.
            bool availableAfterSave = this.labware.GetAvailableLabware(FilterOption.AdaptersTubes).Single(a => a.LabwareId == "MB").IsCurrentlyAvailable;
            // MB is made available again and saved, so later tests on the shared engine find it as
            // the library has it.
            mixingBlock.IsCurrentlyAvailable = true;
            this.labware.SaveLabwareAvailability(new List<LabwareAvailability> { mixingBlock }, FilterOption.AdaptersTubes);

            // This assertion checks the list fetched before the save, which holds both adapters.
            Assert.Equal(new[] { "MB", "RB" }, adapters.Select(a => a.LabwareId).OrderBy(id => id));
            Assert.Contains(adapters, a => a.LabwareId == "RB" && a.CompatibleSockets.Any(s => s.Name == "R1"));
            Assert.True(saved);
            Assert.False(availableAfterSave);
        }

        [Fact]
        public void TheCalibrationLabwarePageListsTheLabwareToCalibrateWithItsSocketsAndAdapters()
        {
            // As LabwareForQIACubeViewModel builds it: its socket name is DraviTec.CoreApp.CommonDialogs's Messages.Empty, "".
            var filter = new LabwareManagerFilterOption { AvailableLabwareOnly = true, CategoryId = -1, ManufacturerId = -1, SocketName = string.Empty, Name = string.Empty, PartNumber = string.Empty };

            // An empty socket name and AvailableLabwareOnly are set as the calibration page sets
            // them. The second argument is false here, while the manager's own lists pass true.
            IList<Plate> plates = this.labware.GetAllPlateForLabwareManager(filter, false);
            IList<Tube> tubes = this.labware.GetAllTubeForLabwareManager(filter, false);
            Tube tube = tubes.Single(t => t.TubeId == "T1500");

            // P96's compatible sockets are B1, B2, B3, C1 and C2, sorted for comparison.
            Assert.Equal(new[] { "B1", "B2", "B3", "C1", "C2" }, plates.Single(p => p.PlateId == "P96").CompatibleSockets.Select(s => s.Name).OrderBy(n => n));
            Assert.True(plates.Single(p => p.PlateId == "P384").IsCurrentlyAvailable);
            Assert.Equal(new[] { "T1500", "TRG100" }, tubes.Select(t => t.TubeId).OrderBy(id => id));
            // The tube T1500 carries its compatible adapters, MB and RB.
            Assert.Equal(new[] { "MB", "RB" }, tube.CompatibleAdapter.Select(a => a.AdapterId).OrderBy(id => id));
        }

        [Fact]
        public void AMoveToAnUncalibratedSocketReachesItsDefaultPositionWhereThePlateIsCalibrated()
        {
            // Homing sets every axis to 0, so the positions below come only from MoveToSocket.
            this.engine.Open<ICoreEngineMaintenanceProxy>("Maintenance").HomeAllAxes();
            bool before = this.calibration.CheckPlateXYCalibrationStatus("B2", "P96");

            // With no XY calibration for B2, the move goes to the socket's default position from
            // the library.
            this.calibration.MoveToSocket("B2");
            this.calibration.SaveOrUpdatePlateXYCalibration("B2", "P96", "service");

            // The library's socket B2 (160, 120 mm) with the robot constants' offset (0, 0), 80 steps per mm.
            Assert.False(before);
            // Worked through: 160 mm × 80 steps/mm = 12800 steps on X, and 120 × 80 = 9600 steps
            // on Y.
            Assert.Equal(160 * 80, RobotState.CurrentPositions[Axis.XAxis]);
            Assert.Equal(120 * 80, RobotState.CurrentPositions[Axis.YAxis]);
            Assert.True(this.calibration.CheckPlateXYCalibrationStatus("B2", "P96"));
        }

        [Fact]
        public void ASocketTheLibraryDoesNotKnowIsNotMovedToAndASocketWithoutRacksHasNoneToCalibrate()
        {
            // Homing sets X to 0, so the later check shows that the failed move sent nothing.
            this.engine.Open<ICoreEngineMaintenanceProxy>("Maintenance").HomeAllAxes();

            // The calibration call handler logs the failure and hands it on (DraviTec.QCHTCorePlugins.InstrumentCalibration's page logs it).
            var fault = Assert.Throws<FaultException<ExceptionDetail>>(() => this.calibration.MoveToSocket("X9"));

            // Detail.Type holds the exception's full type name, and EndsWith ignores its
            // namespace.
            Assert.EndsWith("UncalibratedPositionException", fault.Detail.Type);
            Assert.Equal(0, RobotState.CurrentPositions[Axis.XAxis]);
            // B1 holds no rack to calibrate, so the call answers null rather than faulting.
            Assert.Null(this.calibration.GetTipRackForTipRackCalibration("B1"));
        }

        [Fact]
        public void ATipRackIsCalibratedOnA1AndATipPickedFromIt()
        {
            var robot = this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess");
            var runControl = this.engine.Open<ICoreEngineRunControlProxy>("RunControl");
            this.engine.Open<ICoreEngineMaintenanceProxy>("Maintenance").HomeAllAxes();

            // As TipRacksForQIACubeViewModel goes: the rack, put on the socket, moved to, saved, tested.
            TipRack tipRack = this.calibration.GetTipRackForTipRackCalibration("A1");
            // The rack must be on socket A1 in the engine's worktable before the move, the save
            // and TestTipPickup, which all work on that socket.
            runControl.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "A1", SocketContent = tipRack });
            this.calibration.MoveToSocket("A1");
            this.calibration.SaveOrUpdateTipRackCalibration("A1", tipRack.TipRackId, "service");
            bool pickedUp = robot.TestTipPickup("A1", tipRack.TipRackId);
            // The tip is ejected so the head is empty again for later tests.
            robot.EjectTip(true);
            // A socket sent without content clears A1 from the shared worktable.
            runControl.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "A1" });

            // TR50 is the rack the library gives for socket A1.
            Assert.Equal("TR50", tipRack.TipRackId);
            Assert.True(this.calibration.TipRackCalibrationStatus("A1"));
            Assert.True(pickedUp);
        }

        [Fact]
        public void TheTipRefillPageGetsTheTwoTipDetectorSocketsWithATipForEachItemAndItsRefilledRacksReachTheWorktable()
        {
            // There are two work-list items: plate P96 on a B socket, and tube T1500 in adapter MB
            // on an M socket.
            var workList = new List<CalibrationWorkList> { new CalibrationWorkList { LabwareID = "P96", SocketPosition = "B" }, new CalibrationWorkList { LabwareID = "T1500", AdapterID = "MB", SocketPosition = "M" } };
            var runControl = this.engine.Open<ICoreEngineRunControlProxy>("RunControl");

            // The engine answers with one worktable socket per tip detector, each holding a tip
            // rack sized for the work list.
            List<WorktableSocket> sockets = this.calibration.CalculateRequiredTipsForCalibration(workList);
            // The page sends each rack the user refilled under its socket's name, with the tips loaded.
            sockets.ForEach(s => ((TipRack)s.SocketContent).PositionList.Take(2).ToList().ForEach(p => p.IsTipAvailable = true));
            // The refilled racks are sent back under their own socket names.
            runControl.UpdateWorkTableWithSocketList(sockets);
            // Reading the worktable back and keeping the non-empty TipDetector sockets shows what
            // the engine stored.
            List<WorktableSocket> racks = runControl.GetWorktableSetupFromLastRun().GetAllNonemptySockets().Where(s => s.SocketName.StartsWith("TipDetector", StringComparison.Ordinal)).ToList();
            // Empty sockets under the same names clear both tip detectors from the shared
            // worktable.
            runControl.UpdateWorkTableWithSocketList(sockets.Select(s => new WorktableSocket { SocketName = s.SocketName }).ToList());

            Assert.Equal(new[] { "TipDetectorDiluent", "TipDetectorWaste" }, sockets.Select(s => s.SocketName));
            Assert.All(sockets.Select(s => (TipRack)s.SocketContent), r => Assert.Equal(200, r.TipCapacity));
            // Each rack needs two tips, one per work-list item.
            Assert.All(sockets.Select(s => (TipRack)s.SocketContent), r => Assert.Equal(2, r.RequiredTipCount));
            Assert.Equal(new[] { "TipDetectorDiluent", "TipDetectorWaste" }, racks.Select(s => s.SocketName));
            // The two positions marked available before sending are still available after the
            // round trip.
            Assert.All(racks.Select(s => (TipRack)s.SocketContent), r => Assert.Equal(2, r.PositionList.Count(p => p.IsTipAvailable)));
        }

        [Fact]
        public void AnImportedVolumeCalibrationBecomesTheCurrentOne()
        {
            // Worked through: 3001 is saved and exported, then 3002 is saved and becomes current,
            // and the import of the exported file must make 3001 current again.
            this.calibration.SaveOrUpdateVolumeCalibration(Volume(3001), "service");
            CalibratedInstrument file = this.calibration.ExportCalibratedData(false, false);
            this.calibration.SaveOrUpdateVolumeCalibration(Volume(3002), "service");

            Assert.True(this.calibration.ImportCalibratedData(file, false, false));

            Assert.Equal(3001, this.calibration.GetCurrentVolumeCalibration().VolumeCalibrationValues.Single().PValue);
        }

        [Fact]
        public void AnInstrumentCalibrationExportCarriesItsPositionsAndImportsBack()
        {
            // These saves put a plate XY, a plate Z and a tip-rack calibration into the database,
            // so the export carries them.
            this.calibration.SaveOrUpdatePlateXYCalibration("C2", "P384", "service");
            this.calibration.SaveOrUpdatePlateZCalibration("P384", null, null, "Manual", "service", 11.5);
            this.calibration.SaveOrUpdateTipRackCalibration("A2", "TR200", "service");
            // Both export flags are true here, so plate calibrations are included in the file.
            CalibratedInstrument file = this.calibration.ExportCalibratedData(true, true);
            // Neither a socket nor a tip offset is saved by a contract: the file brings them (C1 where
            // the library puts it, no offset, so nothing moves elsewhere).
            file.SocketXYCalibrationList.Add(new SocketXYCalibration { SocketId = "C1", PosX = 20, PosY = 220, UserId = "service", UpdatedOn = DateTime.Now });
            file.TipOffsetList.Add(new TipOffset { TipId = "TIP200", TipLength = 51, UserId = "service", UpdatedOn = DateTime.Now });

            // The import must accept the file, including the socket and tip offsets added to it.
            Assert.True(this.calibration.ImportCalibratedData(file, true, true));
            // This second export passes false as its second flag.
            CalibratedInstrument exported = this.calibration.ExportCalibratedData(true, false);

            // The plate entries are checked on the file, because the second export leaves them out
            // (see its empty list below).
            Assert.Contains(file.PlateXYCalibrationList, c => c.SocketId == "C2" && c.PlateId == "P384");
            Assert.Contains(file.PlateZCalibrationList, c => c.PlateId == "P384" && c.PosZ == 11.5);
            Assert.Contains(exported.TipRackXYCalibrationList, c => c.SocketId == "A2" && c.TipRackId == "TR200");
            // The socket and tip offsets that came only through the file now appear in the
            // engine's export.
            Assert.Contains(exported.SocketXYCalibrationList, c => c.SocketId == "C1" && c.PosY == 220);
            Assert.Contains(exported.TipOffsetList, c => c.TipId == "TIP200" && c.TipLength == 51);
            // The export also carries the ejector position, expected at 450, 20, 70.
            Assert.Contains(exported.EjectorPositionList, c => c.PosX == 450 && c.PosY == 20 && c.PosZ == 70);
            Assert.Empty(exported.PlateXYCalibrationList);
        }

        /// <summary>
        /// Builds a volume calibration with one value, target 100, whose P value tells the saved
        /// calibrations apart.
        /// </summary>
        private static VolumeCalibration Volume(double pValue)
        {
            var volume = new VolumeCalibration { UpdatedOn = DateTime.Now };
            volume.VolumeCalibrationValues.Add(new VolumeCalibrationValue { TargetVolume = 100, PValue = pValue });
            return volume;
        }
    }
}
