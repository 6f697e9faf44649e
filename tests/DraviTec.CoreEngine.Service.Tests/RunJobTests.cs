namespace DraviTec.CoreEngine.Service.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.Common.ObjectModel.Worktable;
    using Xunit;
    using ErrorMessageKeys = DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys;
    using MessageKeys = DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys;

    /// <summary>
    /// A run as the experiment wizard plans and executes it over WCF, on the shipped database and
    /// the simulator, watched by a client subscribed to several message classes.
    /// </summary>
    [Collection("Engine")]
    public class RunJobTests : IDisposable
    {
        private static readonly MessageClass[] Classes = { MessageClass.TaskProgress, MessageClass.Error, MessageClass.FatalError };

        private readonly RunningEngine engine;

        private readonly RecordingCallback callback;

        private readonly ICoreEngineMonitoringProxy monitoring;

        private readonly ICoreEngineRunPlanningProxy planning;

        private readonly ICoreEngineRunControlProxy runControl;

        public RunJobTests(RunningEngine engine)
        {
            this.engine = engine;
            this.monitoring = engine.Monitoring();
            this.callback = engine.Callback;
            foreach (MessageClass messageClass in Classes)
            {
                this.monitoring.Subscribe(messageClass);
            }

            this.planning = engine.Open<ICoreEngineRunPlanningProxy>("RunPlanning");
            this.runControl = engine.Open<ICoreEngineRunControlProxy>("RunControl");
        }

        [Fact]
        public void TheWizardsRequestIsPlanned()
        {
            RunConfiguration planned = this.Plan();

            Assert.Equal(new[] { "TransferLiquid;1;S1;E1;50", "TransferLiquid;2;S2;E2;50" }, planned.Runscript.Script.Split('\n').Where(l => l.StartsWith("Transfer", StringComparison.Ordinal)).Select(l => string.Join(";", l.Split(';').Take(5))));
            Assert.Equal("S1", ((Plate)planned.WorktableSetup.SocketC1.SocketContent).Wells[0].Liquid.LiquidID);
            Assert.Equal(2, planned.TotalRequiredTipsQIAcubeHT);
            Assert.Equal(2, planned.RequiredTipsForSampleTransferQIAcubeHT);
            Assert.True(planned.WasteBottle.TotalCapacity > (QGVolume)0);
        }

        [Fact]
        public void APlannedRunExecutesOnTheSimulatorWithItsProgressCalledBackOncePerMessage()
        {
            RunTasksAndResults result = this.planning.ExecuteRun(this.LoadTips(this.Plan()));

            Assert.Equal(TaskStatus.Completed, result.TaskList.Single().TaskStatus);
            Assert.True(this.callback.WaitFor("ReportInstrumentState", 5000));
            Thread.Sleep(500);

            // Started, each of the two transfers done, completed.
            Assert.Equal(4, this.callback.Calls.Count(c => c == "ReportTaskProgressStatus"));
            Assert.Equal(new[] { InstrumentState.RunInProgress, InstrumentState.Initialized }, this.callback.InstrumentStates.ToArray());
        }

        [Fact]
        public void APausedRunGoesOnWhenResumed()
        {
            System.Threading.Tasks.Task<RunTasksAndResults> run = this.StartRunAndThen(() => this.runControl.PauseRun());

            bool endedWhilePaused = run.Wait(3000);
            this.runControl.ResumeRun();
            Assert.False(endedWhilePaused);
            Assert.Equal(TaskStatus.Completed, run.Result.TaskList.Single().TaskStatus);
        }

        [Fact]
        public void AStoppedRunIsFollowedByARunThatCompletes()
        {
            // Stopped while it holds paused after its first transfer.
            System.Threading.Tasks.Task<RunTasksAndResults> stopped = this.StartRunAndThen(() => this.runControl.PauseRun());
            Assert.True(SpinWait.SpinUntil(() => this.callback.Calls.Count(c => c == "ReportTaskProgressStatus") == 2, 5000));
            this.runControl.StopRun();

            Assert.Null(stopped.Result);
            Assert.Equal(TaskStatus.Completed, this.planning.ExecuteRun(this.LoadTips(this.Plan())).TaskList.Single().TaskStatus);
        }

        [Fact]
        public void AFailingRunLeavesTheInstrumentReadyAndItsErrorReachesTheClient()
        {
            // No tips loaded on the planned rack.
            Assert.Null(this.planning.ExecuteRun(this.Plan()));

            Assert.Equal(new[] { MessageKeys.CoreEngine_RunOutOfTips.Id }, this.UserMessages(1));
            Assert.Equal(InstrumentState.Initialized, this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess").FetchConnectedInstrument().InstrumentState);
        }

        [Fact]
        public void RequestsThePlannerRefusesReachTheClientAsMessages()
        {
            var labware = this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement");
            IList<LabwareAvailability> blocks = labware.GetAvailableLabware(FilterOption.Adapter);
            blocks.Single(a => a.LabwareId == "MB").IsCurrentlyAvailable = false;
            labware.SaveLabwareAvailability(blocks, FilterOption.Adapter);
            try
            {
                Assert.Null(this.Plan());
            }
            finally
            {
                blocks.Single(a => a.LabwareId == "MB").IsCurrentlyAvailable = true;
                labware.SaveLabwareAvailability(blocks, FilterOption.Adapter);
            }

            Assert.Null(this.planning.PlanRun(new RunConfiguration { WorktableSetup = null }));

            Assert.Equal(new[] { MessageKeys.CoreEngine_NoSuitableLabware.Id, ErrorMessageKeys.CoreEngine_InsufficientPlanningInfo.Id }, this.UserMessages(2));
        }

        /// <summary>
        /// Unsubscribes the client and takes the tip racks off the run's worktable, which the next
        /// tests find without tips.
        /// </summary>
        public void Dispose()
        {
            foreach (MessageClass messageClass in Classes)
            {
                this.monitoring.Unsubscribe(messageClass);
            }

            this.runControl.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "A1" });
            this.runControl.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "A2" });
        }

        /// <summary>
        /// The ids of the messages for the user the client has got, once it has got the number
        /// expected (at most 5 s later).
        /// </summary>
        private int[] UserMessages(int count)
        {
            for (int waited = 0; ; waited += 50)
            {
                lock (this.callback.Messages)
                {
                    int[] ids = this.callback.Messages.Where(m => m.IsUserInterventionMessage).Select(m => m.Message.MessageId).ToArray();
                    if (ids.Length >= count || waited >= 5000)
                    {
                        return ids;
                    }
                }

                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Starts the run of the planned request and does the action once the engine reports its
        /// first script line.
        /// </summary>
        private System.Threading.Tasks.Task<RunTasksAndResults> StartRunAndThen(Action action)
        {
            RunConfiguration planned = this.LoadTips(this.Plan());
            var run = System.Threading.Tasks.Task.Run(() => this.planning.ExecuteRun(planned));
            Assert.True(this.callback.WaitFor("ReportRunScriptExecutionLine", 5000));
            action();
            return run;
        }

        /// <summary>
        /// Plans the wizard's request, the blocks calibrated on their sockets as the planning
        /// needs them.
        /// </summary>
        private RunConfiguration Plan()
        {
            var calibration = this.engine.Open<ICoreEngineCalibrationProxy>("Calibration");
            calibration.SaveOrUpdateAdapterXYCalibration("M1", "MB", "service");
            calibration.SaveOrUpdateAdapterXYCalibration("R1", "RB", "service");
            return this.planning.PlanRun(WizardRequest());
        }

        /// <summary>
        /// Fills the planned tip rack and tells the engine, as the wizard does once the user has
        /// loaded it.
        /// </summary>
        private RunConfiguration LoadTips(RunConfiguration planned)
        {
            ((TipRack)planned.WorktableSetup.SocketA1.SocketContent).PositionList.ForEach(position => position.IsTipAvailable = true);
            this.runControl.UpdateWorkTableWithSocket(planned.WorktableSetup.SocketA1);
            return planned;
        }

        /// <summary>
        /// What the wizard sends: the worktable with the samples on the input plate, the wells
        /// they go to on the output plate and a tip rack, the controller's run script (none yet)
        /// and no graph, task groups or tasks: samples S1, S2, ... of the given volume into E1, E2, ...
        /// </summary>
        internal static RunConfiguration WizardRequest(double volume = 50, int samples = 2)
        {
            var request = new RunConfiguration();
            request.WorktableSetup.SocketC1.SocketType = SocketType.Input;
            request.WorktableSetup.SocketC1.SocketContent = Plate(volume, Enumerable.Range(1, samples).Select(i => "S" + i).ToArray());
            request.WorktableSetup.SocketC2.SocketType = SocketType.Output;
            request.WorktableSetup.SocketC2.SocketContent = Plate(0, Enumerable.Range(1, samples).Select(i => "E" + i).ToArray());
            request.WorktableSetup.SocketA2.SocketContent = new TipRack { TipRackId = "TR200", Name = "Tip rack 200 µl", TipId = "TIP200" };
            return request;
        }

        private static Plate Plate(double volume, params string[] liquids)
        {
            var plate = new Plate { PlateId = "P96", Name = "Plate 96" };
            plate.Wells.AddRange(liquids.Select((id, row) => new Well
            {
                Position = new Position { Label = (char)('A' + row) + "01" },
                Capacity = (QGVolume)200,
                Liquid = new Liquid { LiquidID = id, Name = id, Volume = (QGVolume)volume }
            }));
            return plate;
        }
    }
}
