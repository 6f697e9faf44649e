/*
 * Drives the running engine end to end through WCF proxies opened by endpoint name, checking each
 * contract's answers against the shipped database and the simulated instrument. One RunningEngine
 * is shared by every test in the "Engine" collection, so what one test writes (calibrations,
 * availability, axis positions, counters) is still there for the next. For that reason, log
 * assertions read only text written after a recorded offset, and position checks home the axes
 * first. Positions are read from the static RobotState, and the assertions expect it to reflect
 * moves sent over WCF.
 */
namespace DraviTec.CoreEngine.Service.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure;
    using Instrument = DraviTec.Common.Infrastructure.Instrument;
    using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
    using Task = DraviTec.Common.ObjectModel.DataModel.Monitoring.Task;
    using Xunit;

    /// <summary>
    /// The engine as the application reaches it: over WCF on localhost, through the service
    /// contracts, on the simulated instrument and the engine's database.
    /// </summary>
    [Collection("Engine")]
    public class EngineServiceTests
    {
        /// <summary>
        /// xUnit injects this for the "Engine" collection, so every class in the collection uses
        /// the same engine and its tests do not run in parallel.
        /// </summary>
        private readonly RunningEngine engine;

        public EngineServiceTests(RunningEngine engine)
        {
            this.engine = engine;
        }

        [Fact]
        public void TheEngineStartsAgainOnItsDatabaseWithTheRobotInitialised()
        {
            // Both log lengths are taken before the restart, so the Log(name, offset) reads below
            // see only what this start wrote and not entries left by earlier starts.
            long mainLog = RunningEngine.Log("Main").Length, errorLog = RunningEngine.Log("Error").Length;

            this.engine.Restart();

            // The proxy is opened after Restart, because a channel opened before it would point at
            // the engine that was stopped.
            var robot = this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess");
            Assert.True(robot.IsRobotInitialized());
            Assert.Equal("5092", robot.FetchConnectedInstrument().SerialNumber);
            // The start line must show the robot already in the Initialized state, not merely
            // connected.
            Assert.Contains("Instrument type TalriTro, state " + InstrumentState.Initialized + ", pipettor head H1.", RunningEngine.Log("Main", mainLog));
            // The only error at start: Mono has no WMI (the driver version query).
            Assert.Equal(new[] { "System.NotImplementedException" }, RunningEngine.Log("Error", errorLog).Split('\n').Where(line => line.StartsWith("System.", StringComparison.Ordinal)).Distinct());
        }

        [Fact]
        public void LabwareOfTheLibraryIsListedAndFilteredForTheLabwareManager()
        {
            var labware = this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement");
            // The test expects -1 for both ids, "All" and an empty name to impose no restriction,
            // so both library plates come back.
            var all = new LabwareManagerFilterOption { Name = string.Empty, CategoryId = -1, ManufacturerId = -1, SocketName = "All", InstrumentName = "TalriTro" };

            IList<Plate> plates = labware.GetAllPlateForLabwareManager(all, false);
            // The same filter object is reused, and only the name changes to narrow the list to
            // P384.
            all.Name = "384";
            IList<Plate> filtered = labware.GetAllPlateForLabwareManager(all, false);

            // OrderBy makes the comparison independent of the order in which the engine returns
            // plates.
            Assert.Equal(new[] { "P384", "P96" }, plates.Select(p => p.PlateId).OrderBy(id => id));
            Assert.Equal("P384", filtered.Single().PlateId);
            Assert.Equal(new[] { "MB", "RB" }, labware.GetAvailableLabware(FilterOption.Adapter).Select(a => a.LabwareId).OrderBy(id => id));

            // The plate P384 is put away (not on the instrument now) and stays so.
            IList<LabwareAvailability> availability = labware.GetAvailableLabware(FilterOption.Plate);
            // The flag is changed on the client's copy only, and it reaches the engine through
            // SaveLabwareAvailability. The fresh GetAvailableLabware call then proves it was
            // stored, and P384 stays unavailable for later tests on the shared engine.
            availability.Single(a => a.LabwareId == "P384").IsCurrentlyAvailable = false;
            Assert.True(labware.SaveLabwareAvailability(availability, FilterOption.Plate));
            Assert.False(labware.GetAvailableLabware(FilterOption.Plate).Single(a => a.LabwareId == "P384").IsCurrentlyAvailable);
        }

        [Fact]
        public void TheSimulatedInstrumentIsConnectedHomedAndMovesAnAxis()
        {
            var robot = this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess");
            var maintenance = this.engine.Open<ICoreEngineMaintenanceProxy>("Maintenance");

            // The hardware log's length is taken before homing, so the Contains below can match
            // only this test's move.
            long hardwareLog = RunningEngine.Log(".txt").Length;
            // Homing first gives the move a known starting point whatever earlier tests left.
            maintenance.HomeAllAxes();
            maintenance.MoveAxisAbsolute(RobotAxis.XAxis, 800);

            Assert.Equal(InstrumentType.TalriTro, robot.FetchConnectedInstrument().InstrumentType);
            Assert.True(robot.IsRobotInitialized());
            // The position equals the 800 that was sent, so the value reaches RobotState without
            // being scaled.
            Assert.Equal(800, RobotState.CurrentPositions[Axis.XAxis]);

            // The hardware log (its sink's file suffix is ".txt") shows the position sent.
            Assert.Contains("[X-Axis] Moving Absolute axis [800]", RunningEngine.Log(".txt", hardwareLog));
        }

        [Fact]
        public void LabwareNotInTheLibraryIsAnsweredWithNothing()
        {
            var labware = this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement");

            // Each lookup of an unknown id answers null instead of a fault.
            Assert.Null(labware.GetPlateFromDB("unknown"));
            Assert.Null(labware.GetTubeFromDB("unknown", string.Empty));
            Assert.Null(labware.GetAdapterFromDB("unknown"));
            Assert.Null(labware.GetTipRackFromDB("unknown"));
            Assert.Null(labware.GetAdapterPositions("unknown"));
            // MB has four positions; asking for it shows that the null above comes from the
            // unknown id and not from the call itself.
            Assert.Equal(4, labware.GetAdapterPositions("MB").Count);
        }

        [Fact]
        public void CalibrationsAreSavedWhereTheRobotStandsReadBackExportedAndImported()
        {
            var calibration = this.engine.Open<ICoreEngineCalibrationProxy>("Calibration");

            // This is read before anything is saved, so it reflects C1/P96 as found in the
            // database.
            bool before = calibration.CheckPlateXYCalibrationStatus("C1", "P96");
            // No coordinates are passed; as the test's name says, the engine records the
            // calibration where the robot currently stands.
            calibration.SaveOrUpdatePlateXYCalibration("C1", "P96", "service");
            // The plate Z calibration is stored without the two optional ids, with the mode
            // "Manual" and the height 12.5. The status check below asks for it on socket C1.
            calibration.SaveOrUpdatePlateZCalibration("P96", null, null, "Manual", "service", 12.5);
            calibration.SaveOrUpdateTipRackCalibration("A2", "TR200", "service");
            // The volume calibration is built with one value (target 100, P value 2010), which the
            // read-back below must return unchanged.
            var volume = new VolumeCalibration { UpdatedOn = DateTime.Now };
            volume.VolumeCalibrationValues.Add(new VolumeCalibrationValue { TargetVolume = 100, PValue = 2010 });
            calibration.SaveOrUpdateVolumeCalibration(volume, "service");

            Assert.False(before);
            Assert.True(calibration.CheckPlateXYCalibrationStatus("C1", "P96"));
            Assert.True(calibration.CheckPlateZCalibrationStatus("P96", null, null, "C1"));
            Assert.True(calibration.TipRackCalibrationStatus("A2"));
            // Single() requires the current calibration to hold exactly the one value just saved.
            Assert.Equal(2010, calibration.GetCurrentVolumeCalibration().VolumeCalibrationValues.Single().PValue);

            // Last() in the exported list must be the calibration saved above, so the export lists
            // volume calibrations with the newest last.
            CalibratedInstrument exported = calibration.ExportCalibratedData(true, true);
            Assert.Equal("H1", exported.PipettorHeadId);
            Assert.Equal(2010, exported.VolumeCalibrationList.Last().VolumeCalibrationValues.Single().PValue);
            // The export is re-imported as exported, with the same two flags, and the import must
            // succeed.
            Assert.True(calibration.ImportCalibratedData(exported, true, true));
        }

        [Fact]
        public void CountersAreReadAndAServiceTaskIsScheduledAndAcknowledged()
        {
            var maintenance = this.engine.Open<ICoreEngineMaintenanceProxy>("Maintenance");
            // The instrument comes from the robot-access proxy and is passed to the maintenance
            // calls as an argument.
            Instrument instrument = this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess").FetchConnectedInstrument();

            // The application sends its maintenance settings before it asks for the schedule.
            maintenance.FillMaintenanceSetting(new MaintenanceSetting { HEPAFilterMaxTime = 6, PipettorHeadMaxTime = 12, VacuumFilterMaxTime = 6, PinchValveMaxTime = 12, PinchValveUsageLimit = 5000, PipettorHeadUsageLimit = 300000 });
            // The acknowledgement details are fetched from the engine, filled in as the
            // application fills them, and saved back.
            List<ScheduleServiceTask> schedule = maintenance.GetScheduleServiceTask(instrument);
            ServiceTaskInfo acknowledgement = maintenance.GetAcknowledgeDetails(instrument, ServiceTask.PipettorHeadService);
            acknowledgement.Task = "PipettorHeadService";
            acknowledgement.UserId = "service";
            acknowledgement.AcknowledgeDate = DateTime.Now;
            acknowledgement.IsCompletedSuccessfully = true;
            maintenance.SaveAcknowledge(acknowledgement);

            Assert.Contains(schedule, task => task.ServiceTask == ServiceTask.PipettorHeadService);
            Assert.Contains(maintenance.GetLastServiceTask(instrument), history => history.Task == "PipettorHeadService");
            Assert.Equal("5092", maintenance.FetchInstrumentCounter(instrument).SerialNumber);
            // The waste bottle's nullable liquid volume must have a value, and it must be 0.
            Assert.Equal(0, this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement").GetWasteBottle().LiquidVolume.Value);
            // With two iterations the estimate is expected to be exactly twice 460, that is 920.
            Assert.Equal(2 * 460, maintenance.GetEstimatedTimeForSystemCheck(2, "LossOfStepsAxis"));
        }

        [Fact]
        public void ARunIsRunOnTheSimulatorAndItsStatusIsCalledBackToTheApplication()
        {
            // The monitoring channel is subscribed before ExecuteRun, so that task-progress
            // callbacks raised during the run reach the RecordingCallback.
            var monitoring = this.engine.Monitoring();
            RecordingCallback callback = this.engine.Callback;
            monitoring.Subscribe(MessageClass.TaskProgress);
            var planning = this.engine.Open<ICoreEngineRunPlanningProxy>("RunPlanning");

            // ExecuteRun returns the run's task list to the caller, while state reports arrive
            // separately on the callback.
            RunTasksAndResults result = planning.ExecuteRun(SmallRun.Configuration());

            Assert.True(monitoring.GetIsSimulationMode());
            Assert.Equal("AddBuffer", result.TaskList.Single().TaskName);
            // Callbacks arrive asynchronously, so the test waits up to 5000 ms for a
            // ReportInstrumentState before it inspects the recorded states.
            Assert.True(callback.WaitFor("ReportInstrumentState", 5000));
            Assert.Contains(InstrumentState.RunInProgress, callback.InstrumentStates);
            // The unsubscribe is reached only when every assertion above passes.
            monitoring.Unsubscribe(MessageClass.TaskProgress);
        }

        [Fact]
        public void AFailingCallReachesTheClientAsTheCallHandlersShapeIt()
        {
            // Homing puts Y at 0, the value the refused move must leave unchanged.
            var maintenance = this.engine.Open<ICoreEngineMaintenanceProxy>("Maintenance");
            maintenance.HomeAllAxes();
            Assert.True(this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess").IsRobotInitialized());

            // The robot refuses a negative position; the instrument configuration call handler
            // takes the failure and the call returns normally to the application.
            maintenance.MoveAxisAbsolute(RobotAxis.YAxis, -100);

            // Y is still 0 and no exception reached the caller, so the negative move never changed
            // the position.
            Assert.Equal(0, RobotState.CurrentPositions[Axis.YAxis]);
        }
    }
}
