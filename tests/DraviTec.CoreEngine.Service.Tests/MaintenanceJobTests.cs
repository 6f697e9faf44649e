/*
 * Exercises the maintenance and robot-access contracts used by the service pages: UV lamp, HEPA
 * filter and vacuum switching, axis usage counters, service acknowledgements, and the stress and
 * system-check tests. Results that arrive asynchronously are observed on the shared
 * RecordingCallback, after a monitoring channel subscribes to the matching message class. Messages
 * takes a snapshot of the recorded ids under the list's lock for these checks. Results that return
 * directly are checked on the proxies' return values and on the engine's logs, read from an offset
 * taken before the action.
 */
namespace DraviTec.CoreEngine.Service.Tests
{
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure;
    using Xunit;
    using ErrorKeys = DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys;
    using Instrument = DraviTec.Common.Infrastructure.Instrument;
    using MessageKeys = DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys;
    using Task = System.Threading.Tasks.Task;

    /// <summary>
    /// The service pages' devices, counters, acknowledgements and tests, through the contracts
    /// with the arguments the application sends.
    /// </summary>
    [Collection("Engine")]
    public class MaintenanceJobTests
    {
        /// <summary>
        /// This is the engine shared by the "Engine" collection; tests open further proxies and
        /// monitoring channels from it.
        /// </summary>
        private readonly RunningEngine engine;
        /// <summary>
        /// The maintenance proxy is opened once per test instance in the constructor.
        /// </summary>
        private readonly ICoreEngineMaintenanceProxy maintenance;
        /// <summary>
        /// The robot-access proxy is used here for the instrument, vacuum, UV stop and counters.
        /// </summary>
        private readonly ICoreEngineRobotAccessProxy robot;

        public MaintenanceJobTests(RunningEngine engine)
        {
            this.engine = engine;
            this.maintenance = engine.Open<ICoreEngineMaintenanceProxy>("Maintenance");
            this.robot = engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess");
        }

        [Fact]
        public void TheUVLampIsOnForItsDurationOrUntilStoppedAndTheHEPAFilterIsSwitchedOnAndOff()
        {
            // Finished and Error are subscribed because the lamp's completion and its stop by the
            // user arrive in those two classes.
            var monitoring = this.engine.Monitoring();
            monitoring.Subscribe(MessageClass.Finished);
            monitoring.Subscribe(MessageClass.Error);

            // The UV lamp page: on for its duration (seconds) on a call of its own, then off.
            Task completed = Task.Run(() => this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess").OperateUVLampForDuration(2));
            // The test polls for up to 1.5 s until the lamp reports on during the 2-second run.
            bool onWhileRunning = SpinWait.SpinUntil(() => this.maintenance.IsUVLampOn(), 1500);
            // The test waits up to 10 s for the 2-second call to return, after which the lamp must
            // be off.
            completed.Wait(10000);
            bool onAfterDuration = this.maintenance.IsUVLampOn();

            // Switched off long before its duration (Mono serves the calls to one endpoint one
            // after another, so the general page's switch ends it, not StopUVLampOperation).
            Task stopped = Task.Run(() => this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess").OperateUVLampForDuration(600));
            // The test waits until the 600-second run has switched the lamp on, so that the
            // switch-off below interrupts a lamp that is running.
            SpinWait.SpinUntil(() => this.maintenance.IsUVLampOn(), 1500);
            this.maintenance.SwitchUVLamp(false);
            // The blocked call must return within 5 s of the switch, long before its 600 seconds.
            bool stoppedInTime = stopped.Wait(5000);
            // The lamp is switched on again and then stopped through the robot access; the
            // assertions expect it off afterwards.
            this.maintenance.SwitchUVLamp(true);
            this.robot.StopUVLampOperation();

            this.maintenance.SwitchHEPAFilter(true);
            bool hepaOn = this.maintenance.IsHEPAFilterOn();
            this.maintenance.SwitchHEPAFilter(false);
            monitoring.Unsubscribe(MessageClass.Finished);
            monitoring.Unsubscribe(MessageClass.Error);

            Assert.True(onWhileRunning);
            Assert.False(onAfterDuration);
            Assert.True(stoppedInTime);
            Assert.False(this.maintenance.IsUVLampOn());
            // The recorded ids must be exactly the 2-second run's completion followed by the
            // 600-second run's stop by the user.
            Assert.Equal(new[] { MessageKeys.CoreEngine_UVLampCompleted.Id, ErrorKeys.CoreEngine_UVLampOperationStoppedByUser.Id }, Messages(this.engine.Callback));
            Assert.True(hepaOn);
            Assert.False(this.maintenance.IsHEPAFilterOn());
        }

        [Fact]
        public void AStoppedVacuumIsOffAndTheVacuumIsUsedAgainAfterIt()
        {
            // The vacuum is switched on through the maintenance page's call before it is stopped
            // through the other contract.
            this.maintenance.SwitchVacuum(true, 30, true);

            // The run's vacuum dialog and the system check stop it through the robot access.
            this.robot.StopVacuum();

            Assert.False(this.robot.GetVacuumStatus());
            // Builds the vacuum, holds it and releases it again.
            Assert.Equal(TestResultStatus.Passed, this.maintenance.PlateDetectionTest());
        }

        [Fact]
        public void TheAxisCountersRiseWithTheMoves()
        {
            // The instrument is fetched once, so its counter can be read through
            // FetchInstrumentCounter as well.
            Instrument instrument = this.robot.FetchConnectedInstrument();
            this.maintenance.HomeAllAxes();
            // The count is read after homing, so only the two moves below are measured.
            int x = this.maintenance.GetUsageCount(RobotAxis.XAxis);

            this.maintenance.MoveAxisAbsolute(RobotAxis.XAxis, 800);
            this.maintenance.MoveAxisAbsolute(RobotAxis.XAxis, 0);

            // Each absolute move adds one, whatever its distance, so two moves raise the count by
            // 2. The instrument counter's XCounter must agree.
            Assert.Equal(x + 2, this.maintenance.GetUsageCount(RobotAxis.XAxis));
            Assert.Equal(x + 2, this.maintenance.FetchInstrumentCounter(instrument).XCounter);
        }

        [Fact]
        public void TheLossOfStepsTestAndThePAxisStressTestsRunAllTheirIterations()
        {
            var monitoring = this.engine.Monitoring();
            // Iteration messages and the test result arrive only on a Service subscription.
            monitoring.Subscribe(MessageClass.Service);
            this.maintenance.HomeAllAxes();

            this.maintenance.LossOfStepsTest(1);
            this.maintenance.CyclePAxisStressTest(2);
            this.maintenance.CycleAllAxesStressTest(2);
            this.maintenance.LossOfStepsStressTest(2);

            // Iteration messages arrive on the callback thread, so the count is polled for up to 5
            // s until it is exactly six.
            Assert.True(SpinWait.SpinUntil(() => Messages(this.engine.Callback).Count(id => id == MessageKeys.CoreEngine_Service_CurrentIteration.Id) == 6, 5000));
            // A result for each of the four axes (the simulator's homing always finds 3050 steps,
            // so its axes count as having lost steps).
            var result = (LossOfStepsTestResult)this.engine.Callback.TestResult;
            Assert.Equal(new[] { "XAxis", "YAxis", "ZAxis", "PAxis" }, result.AxisAndLossOfStepsTestResultList.Select(p => p.GlobalAxis.ToString()));
            monitoring.Unsubscribe(MessageClass.Service);
        }

        [Fact]
        public void AnAcknowledgedServiceGetsTodaysDateAndResetsItsCounter()
        {
            Instrument instrument = this.robot.FetchConnectedInstrument();
            // The maintenance settings are sent first, as the application sends them before it
            // asks for the schedule or acknowledges.
            this.maintenance.FillMaintenanceSetting(new MaintenanceSetting { HEPAFilterMaxTime = 6, PipettorHeadMaxTime = 12, VacuumFilterMaxTime = 6, PinchValveMaxTime = 12, PinchValveUsageLimit = 5000, PipettorHeadUsageLimit = 300000 });
            this.maintenance.HomeAllAxes();
            // One P-axis move gives the counter something to reset.
            this.maintenance.MoveOnPAxisInsteps(300);

            // The HEPA filter page's task, and the pipettor head task as the schedule names it.
            this.Acknowledge(instrument, ServiceTask.HEPAFilterReplacement);
            // The task value is taken from the schedule itself, so the acknowledgement uses the
            // value the engine lists.
            ServiceTask pipettorHead = this.maintenance.GetScheduleServiceTask(instrument).Single(t => t.ServiceTask == ServiceTask.PipettorHeadService).ServiceTask;
            this.Acknowledge(instrument, pipettorHead);
            // Read right after the acknowledgement, the count must be 0, because acknowledging the
            // pipettor head service resets the P-axis usage.
            int afterAcknowledgement = this.maintenance.GetUsageCount(RobotAxis.PAxis);
            // A single move of 100 steps then counts as one, as the move of 300 did.
            this.maintenance.MoveOnPAxisInsteps(100);

            // Only the dates are compared, because the acknowledgement stores DateTime.Now.
            Assert.Equal(DateTime.Today, this.maintenance.FetchInstrumentCounter(instrument).HEPAFilterLastService.Date);
            Assert.Equal(DateTime.Today, this.maintenance.FetchInstrumentCounter(instrument).PipettorHeadLastService.Date);
            Assert.Equal(0, afterAcknowledgement);
            Assert.Equal(1, this.maintenance.GetUsageCount(RobotAxis.PAxis));
        }

        [Fact]
        public void TheSystemCheckFindsItsVacuumLabwareAndReachesTheVacuumPressureTest()
        {
            // A Service subscription is needed for ReportTestCompletedStatus to reach the
            // callback.
            this.engine.Monitoring().Subscribe(MessageClass.Service);

            // As DraviTec.QCHTCorePlugins.Service's vacuum pressure page asks for its labware and starts its test.
            Adapter adapter = this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement").GetAdapterFromDB("CHECKVACUUMPRESSURE_ADAPTER");
            // The plate is chosen from the adapter's compatible plates, as the vacuum page chooses
            // it.
            adapter.Plate = adapter.CompatiblePlates.FirstOrDefault(p => p.PlateId == "CHECKVACUUMPRESSURE_PLATE");
            // The adapter with its plate is put on the named socket of the engine's worktable,
            // where the test looks for its labware.
            this.engine.Open<ICoreEngineRunControlProxy>("RunControl").UpdateWorkTableWithSocket(new WorktableSocket { SocketType = SocketType.Adapter, SocketContent = adapter, SocketName = "CHECKVACUUMPRESSURE_SOCKETNAME" });
            // The estimate is asked for first, as the page asks for it before it starts the test.
            this.maintenance.GetEstimatedTimeForSystemCheck(1, "CheckVacuumPressure");
            this.maintenance.VacuumPressureTest();

            // The result arrives asynchronously, so the test waits up to 5 s for the completion
            // report before it checks its type.
            Assert.True(this.engine.Callback.WaitFor("ReportTestCompletedStatus", 5000));
            Assert.IsType<VacuumTestResult>(this.engine.Callback.TestResult);
            this.engine.Monitoring().Unsubscribe(MessageClass.Service);
        }

        [Fact]
        public void TheNewCycleStressTestAndTheTransferCarriageTestsRun()
        {
            var monitoring = this.engine.Monitoring();
            monitoring.Subscribe(MessageClass.Service);
            this.maintenance.HomeAllAxes();
            // Two iterations give the two iteration messages awaited below.
            this.maintenance.CycleAllAxesNewStressTest(2);

            // The vacuum labware on a filter socket, under whose plate the carriage goes.
            var labware = this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement");
            Adapter adapter = labware.GetAdapterFromDB("CHECKVACUUMPRESSURE_ADAPTER");
            // Here the plate is taken from the library directly rather than from the adapter's
            // compatible plates.
            adapter.Plate = labware.GetPlateFromDB("CHECKVACUUMPRESSURE_PLATE");
            var runControl = this.engine.Open<ICoreEngineRunControlProxy>("RunControl");
            // The labware sits on M1 as a Filter socket, and the carriage tests work under its
            // plate.
            runControl.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "M1", SocketType = SocketType.Filter, SocketContent = adapter });
            // These offsets cover both carriage tests, so the main and error logs are checked
            // across them.
            long mainLog = RunningEngine.Log("Main").Length, errorLog = RunningEngine.Log("Error").Length;
            TestResultStatus move = this.maintenance.TransferCarriageMoveTest();
            // The hardware log's offset is taken between the two tests, so only the second test's
            // X-axis moves are counted.
            long hardwareLog = RunningEngine.Log(".txt").Length;
            TestResultStatus shakeAndMove = this.maintenance.TransferCarriagePostElutionShakeAndMoveTest();
            // The regex counts the hardware log's X-axis move lines written since that offset.
            int lateralMoves = Regex.Matches(RunningEngine.Log(".txt", hardwareLog), @"\[X-Axis\] Moving").Count;
            // M1 is cleared again for later tests on the shared worktable.
            runControl.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "M1" });
            monitoring.Unsubscribe(MessageClass.Service);

            Assert.True(SpinWait.SpinUntil(() => Messages(this.engine.Callback).Count(id => id == MessageKeys.CoreEngine_Service_CurrentIteration.Id) == 2, 5000));
            // Both carriage axes measured after each test; the simulator's homing always finds
            // 3050 steps, so they count as having lost steps.
            Assert.Equal(4, Regex.Matches(RunningEngine.Log("Main", mainLog), "loss of steps").Count);
            // The drips shaken off sideways before the second test's move.
            Assert.True(lateralMoves >= 2 * (RobotState.RobotConstants.Vacuum.DripsShakeIterations + 1), lateralMoves.ToString());
            Assert.Equal(new[] { TestResultStatus.Failed, TestResultStatus.Failed }, new[] { move, shakeAndMove });
            // The error log must have no new text since its offset.
            Assert.Equal(string.Empty, RunningEngine.Log("Error", errorLog));
        }

        /// <summary>
        /// Fetches the engine's acknowledgement for the task, marks it completed today and saves
        /// it. The task and user are left as the engine returned them.
        /// </summary>
        private void Acknowledge(Instrument instrument, ServiceTask task)
        {
            ServiceTaskInfo acknowledgement = this.maintenance.GetAcknowledgeDetails(instrument, task);
            acknowledgement.AcknowledgeDate = DateTime.Now;
            acknowledgement.IsCompletedSuccessfully = true;
            this.maintenance.SaveAcknowledge(acknowledgement);
        }

        /// <summary>
        /// The callback thread adds messages while tests read them, so the ids are copied into an
        /// array under the list's lock and never enumerated outside it.
        /// </summary>
        private static int[] Messages(RecordingCallback callback)
        {
            lock (callback.Messages)
            {
                return callback.Messages.Select(m => m.Message.MessageId).ToArray();
            }
        }
    }
}
