/*
 * Exercises the service dialogs' maintenance, calibration and stress-test operations against the
 * simulated instrument through proxies opened from the running engine, which xUnit shares across
 * the "Engine" collection. Outcomes are checked in three ways: values returned by the proxy calls,
 * the static RobotState read right after each call, and callbacks recorded by the engine's
 * RecordingCallback once a message class is subscribed. Results that arrive through callbacks are
 * awaited by polling with a 5 s limit, via WaitFor or SpinWait.SpinUntil. Several tests home all
 * axes first so that the step positions they read start from a known place.
 */
namespace DraviTec.CoreEngine.Service.Tests
{
    using System.Linq;
    using System.Threading;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.CommonDialogs.Resources.SharedDisplayNames;
    using DraviTec.CoreEngine.Infrastructure;
    using Xunit;
    using Sockets = DraviTec.CoreApp.CommonDialogs.Resources.Enums.Socket;

    /// <summary>
    /// The maintenance, troubleshooting, stress test and calibration operations of the service
    /// dialogs, through the contracts on the simulated instrument.
    /// </summary>
    [Collection("Engine")]
    public class MaintenanceOperationTests
    {
        /// <summary>
        /// Shared by every class in the "Engine" collection, so simulator state one test leaves
        /// behind is what the next test finds.
        /// </summary>
        private readonly RunningEngine engine;

        private readonly ICoreEngineMaintenanceProxy maintenance;

        public MaintenanceOperationTests(RunningEngine engine)
        {
            this.engine = engine;
            // xUnit builds a new instance for each Fact, so this proxy is opened once per test.
            this.maintenance = engine.Open<ICoreEngineMaintenanceProxy>("Maintenance");
        }

        [Fact]
        public void TheVacuumIsSwitchedOnAndOffAndItsStatusIsReadBack()
        {
            var robot = this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess");
            RecordingCallback callback = this.Subscribe(MessageClass.Service);

            // The 30 given here is the pressure the troubleshooting callback is later asserted to
            // report.
            this.maintenance.SwitchVacuum(true, 30, true);
            bool switchedOn = robot.GetVacuumStatus();
            // Its values reach the client as a ReportTroubleshootingTestsValues callback, which
            // the test waits for below instead of reading a result here.
            this.maintenance.GetVacuumStatusForTroubleshootingTests();
            // The vacuum is switched off before any assertion runs, so it is off again even when
            // an assertion fails.
            this.maintenance.SwitchVacuum(false, 0, false);

            Assert.True(switchedOn);
            Assert.False(robot.GetVacuumStatus());
            Assert.True(callback.WaitFor("ReportTroubleshootingTestsValues", 5000));
            Assert.Equal(30, callback.Pressure);
        }

        [Fact]
        public void ThePinchValveAndTheCarriageAreMovedToTwoPositions()
        {
            // A filter socket holding an adapter with its plate, put on the worktable as the
            // system check puts its vacuum adapter there; the carriage goes under the plate's A01.
            var labware = this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement");
            Adapter adapter = labware.GetAdapterFromDB("MB");
            adapter.Plate = labware.GetPlateFromDB("P96");
            this.engine.Open<ICoreEngineRunControlProxy>("RunControl").UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "M1", SocketType = SocketType.Filter, SocketContent = adapter });

            this.maintenance.MovePinchValve(PositionType.Waste);
            // RobotState holds only the latest state, so each first value is captured before the
            // next move overwrites it.
            PinchValvePosition firstValve = RobotState.CurrentPinchPosition;
            // Homing between the valve move and the carriage move makes each carriage move start
            // from the same place, so the two lateral positions can be compared.
            this.maintenance.HomeAllAxes();
            this.maintenance.MoveCarriageToPosition(PositionType.Waste);
            CarriagePosition firstCarriage = RobotState.CarriagesPosition;
            // Asserted to be non-zero and equal to the lateral position after the Elution move:
            // both carriage moves stop at the same lateral step while the carriage side changes
            // from Left to Right.
            int underPlate = RobotState.CurrentPositions[Axis.LateralCarriage];
            this.maintenance.MovePinchValve(PositionType.Elution);
            this.maintenance.HomeAllAxes();
            this.maintenance.MoveCarriageToPosition(PositionType.Elution);

            Assert.Equal(PinchValvePosition.WasteOpen, firstValve);
            Assert.Equal(PinchValvePosition.ElutionOpen, RobotState.CurrentPinchPosition);
            Assert.Equal(CarriagePosition.Left, firstCarriage);
            Assert.Equal(CarriagePosition.Right, RobotState.CarriagesPosition);
            Assert.NotEqual(0, underPlate);
            Assert.Equal(underPlate, RobotState.CurrentPositions[Axis.LateralCarriage]);
        }

        [Fact]
        public void TheVacuumPressureAndPlateDetectionTestsPassOnTheSimulatedPressure()
        {
            RecordingCallback callback = this.Subscribe(MessageClass.Service);

            // This test's outcome arrives later as ReportTestCompletedStatus, whereas
            // PlateDetectionTest returns its status directly.
            this.maintenance.VacuumPressureTest();

            Assert.Equal(TestResultStatus.Passed, this.maintenance.PlateDetectionTest());
            Assert.True(callback.WaitFor("ReportTestCompletedStatus", 5000));
            var result = (VacuumTestResult)callback.TestResult;
            Assert.Equal(TestResultStatus.Passed, result.OverallResult);
            // Single() also requires exactly one vacuum test entry. Its pressure must equal the
            // simulator's sealing detection constant.
            Assert.Equal(RobotState.RobotConstants.Vacuum.SealingDetectionPressure, result.VacuumTestResults.Single().Pressure);
        }

        [Fact]
        public void APlateHeightIsCalibratedAndSaved()
        {
            var calibration = this.engine.Open<ICoreEngineCalibrationProxy>("Calibration");
            this.maintenance.HomeAllAxes();
            calibration.SaveOrUpdatePlateXYCalibration("B1", "P96", "service");
            bool optimal;

            // The two empty strings are passed again, unchanged, when the Z calibration is saved
            // and when its status is checked, so all three calls refer to the same entry.
            double height = calibration.CalibratePlateHeight("P96", "B1", string.Empty, string.Empty, out optimal);
            calibration.SaveOrUpdatePlateZCalibration("P96", string.Empty, string.Empty, "CalibrationI", "service", height);

            // The simulator finds the bottom 3050 Z steps from home (100 steps per mm).
            Assert.Equal(30.5, height);
            Assert.False(optimal);
            Assert.True(calibration.CheckPlateZCalibrationStatus("P96", string.Empty, string.Empty, "B1"));
        }

        [Fact]
        public void ThePAxisIsUnjammed()
        {
            this.maintenance.HomeAllAxes();
            // Starting from home at 0, the P axis is moved 300 steps, so a non-zero position shows
            // that it moved before the unjam brings it back to 0.
            this.maintenance.MoveOnPAxisInsteps(300);
            int jammedAt = RobotState.CurrentPositions[Axis.PAxis];

            this.maintenance.UnjamPAxis();

            Assert.NotEqual(0, jammedAt);
            Assert.Equal(0, RobotState.CurrentPositions[Axis.PAxis]);
        }

        [Fact]
        public void TheTinyStepsStressTestRunsItsIterations()
        {
            RecordingCallback callback = this.Subscribe(MessageClass.Service);
            this.maintenance.HomeAllAxes();

            this.maintenance.RectangleTinyStepsStressTest(2);

            // Completion is seen only through the CurrentIteration messages counted by Iterations,
            // so the test polls until exactly two have arrived.
            Assert.True(SpinWait.SpinUntil(() => Iterations(callback) == 2, 5000));
            // After two iterations both the X and Y axes are expected to rest at step 1.
            Assert.Equal(1, RobotState.CurrentPositions[Axis.XAxis]);
            Assert.Equal(1, RobotState.CurrentPositions[Axis.YAxis]);
        }

        [Fact]
        public void TheTipPickUpStressTestTakesAndDiscardsATipInEachIteration()
        {
            this.engine.Open<ICoreEngineCalibrationProxy>("Calibration").SaveOrUpdateTipRackCalibration("A1", "TR50", "service");
            // The tip rack as the application sends it once its tips are loaded.
            TipRack loaded = this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement").GetTipRackFromDB("TR50");
            // Every position is marked as holding a tip, so the rack cannot run out within two
            // iterations.
            loaded.PositionList.ForEach(p => p.IsTipAvailable = true);
            this.engine.Open<ICoreEngineRunControlProxy>("RunControl").UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "A1", SocketContent = loaded });
            RecordingCallback callback = this.Subscribe(MessageClass.Service);
            this.maintenance.HomeAllAxes();

            this.maintenance.PickupTipsStressTest(2);

            Assert.True(SpinWait.SpinUntil(() => Iterations(callback) == 2, 5000));
            // The rack is read from the engine's inventory in RobotState, not from the client's
            // copy.
            var tipRack = (TipRack)RobotState.InventoryManager.Inventory.WorktableSetup.SocketA1.SocketContent;
            // One tip is taken in each iteration, so two iterations leave exactly two positions
            // empty.
            Assert.Equal(2, tipRack.PositionList.Count(p => !p.IsTipAvailable));
            Assert.Equal(-1, RobotState.CurrentTip.Capacity);
        }

        [Fact]
        public void TheMovementPagesGetTipPicksATipFromTheLibrarysRack()
        {
            var robot = this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess");
            var runControl = this.engine.Open<ICoreEngineRunControlProxy>("RunControl");

            // As DraviTec.CoreApp.CommonDialogs's movement page gets a tip (InstrumentType is not _18Head): its rack with the
            // first tip loaded, on its socket, then a tip of the rack's capacity.
            TipRack tipRack = this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement").GetTipRackFromDB(SharedDisplayNames.N096_InOneTip_1_19_7ul);
            // Only the rack's first position is loaded. FirstOrDefault gives null on an empty
            // list, and the assignment would then throw.
            tipRack.PositionList.FirstOrDefault().IsTipAvailable = true;
            runControl.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = Sockets.Tips_8, SocketContent = tipRack });
            bool picked = robot.GetNewTip(tipRack.TipCapacity);
            // Captured before the eject, because the eject changes the current tip.
            string tipId = RobotState.CurrentTip.TipId;
            robot.EjectTip(true);
            // A socket with no content takes the rack off Tips_8, so later tests do not find it
            // there.
            runControl.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = Sockets.Tips_8 });

            Assert.True(picked);
            Assert.Equal("TIP50", tipId);
        }

        [Fact]
        public void ATipPickUpStressTestOnAWorktableWithoutTipsIsAnsweredAsTheCallHandlerShapesIt()
        {
            RecordingCallback callback = this.Subscribe(MessageClass.ApplicationWarning);
            this.engine.Open<ICoreEngineRunControlProxy>("RunControl").UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "A1" });

            // The stress test refuses a worktable without tips (RunOutOfTipsException) before its
            // first iteration; the instrument configuration call handler takes the failure, warns
            // the client of it, and the call returns normally.
            try
            {
                this.maintenance.PickupTipsStressTest(1);

                Assert.True(callback.WaitFor("ReportNonContinuationMessage", 5000));
                // The failure reaches the client as the generic CoreEngine_Exception message, not
                // as a message about tips.
                Assert.Contains(callback.Messages, m => m.Message.MessageId == DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_Exception.Id);
            }
            finally
            {
                // This is done in finally so that the ApplicationWarning subscription does not
                // outlive the test on the shared callback, even when an assertion fails.
                this.engine.Monitoring().Unsubscribe(MessageClass.ApplicationWarning);
            }
        }

        private static int Iterations(RecordingCallback callback)
        {
            // ReportNonContinuationMessage adds to Messages from WCF threads under this same lock,
            // so the count is taken while holding it.
            lock (callback.Messages)
            {
                return callback.Messages.Count(m => m.Message.MessageId == DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Service_CurrentIteration.Id);
            }
        }

        /// <summary>
        /// Subscribes the engine's monitoring client to the class and returns the engine's
        /// Callback. No new recorder is made, so anything already recorded stays in it.
        /// </summary>
        private RecordingCallback Subscribe(MessageClass messageClass)
        {
            this.engine.Monitoring().Subscribe(messageClass);
            return this.engine.Callback;
        }
    }
}
