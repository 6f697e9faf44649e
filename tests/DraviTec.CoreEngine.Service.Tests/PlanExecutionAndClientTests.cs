namespace DraviTec.CoreEngine.Service.Tests
{
    using System;
    using System.Linq;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.Worktable;
    using Xunit;

    /// <summary>
    /// The tips of the wizard's rack, the run of the plan given after another plan, and a
    /// monitoring client that went away, over WCF on the shipped database.
    /// </summary>
    [Collection("Engine")]
    public class PlanExecutionAndClientTests : IDisposable
    {
        private readonly RunningEngine engine;

        private readonly ICoreEngineRunPlanningProxy planning;

        public PlanExecutionAndClientTests(RunningEngine engine)
        {
            this.engine = engine;
            this.planning = engine.Open<ICoreEngineRunPlanningProxy>("RunPlanning");
            var calibration = engine.Open<ICoreEngineCalibrationProxy>("Calibration");
            calibration.SaveOrUpdateAdapterXYCalibration("M1", "MB", "service");
            calibration.SaveOrUpdateAdapterXYCalibration("R1", "RB", "service");
        }

        [Fact]
        public void TheWizardsRequestTakingTips200PlansOneTipPerSampleInItsRack()
        {
            RunConfiguration planned = this.planning.PlanRun(RunJobTests.WizardRequest(80, 3));

            Assert.Equal(3, planned.TotalRequiredTipsQIAcubeHT);
            Assert.Equal(3, ((TipRack)planned.WorktableSetup.SocketA2.SocketContent).RequiredTipCount);
            Assert.False(planned.ShowUserWarningMessageForTipRefill);
        }

        [Fact]
        public void ARunPlannedBeforeAnotherPlanRunsItsOwnWorktable()
        {
            RunConfiguration first = this.planning.PlanRun(RunJobTests.WizardRequest());
            Assert.NotNull(this.planning.PlanRun(RunJobTests.WizardRequest(20)));
            ((TipRack)first.WorktableSetup.SocketA1.SocketContent).PositionList.ForEach(position => position.IsTipAvailable = true);

            Assert.Equal(TaskStatus.Completed, this.planning.ExecuteRun(first)?.TaskList.Single().TaskStatus);
        }

        [Fact]
        public void AClientThatAbortedIsDroppedAndTheNextReportsLogNoError()
        {
            ICoreEngineMonitoringProxy monitoring = this.engine.Monitoring();
            monitoring.Subscribe(MessageClass.TaskProgress);
            monitoring.Abort();

            // The first run's reports find the client gone and drop it; the run goes on.
            Assert.NotNull(this.planning.ExecuteRun(SmallRun.Configuration()));
            long mainLog = RunningEngine.Log("Main").Length, errorLog = RunningEngine.Log("Error").Length;
            this.planning.ExecuteRun(SmallRun.Configuration());

            Assert.Equal(string.Empty, RunningEngine.Log("Error", errorLog));
            Assert.DoesNotContain("Error", RunningEngine.Log("Main", mainLog));
        }

        /// <summary>
        /// Takes the tip racks off the run's worktable, which the next tests find without tips.
        /// </summary>
        public void Dispose()
        {
            var runControl = this.engine.Open<ICoreEngineRunControlProxy>("RunControl");
            runControl.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "A1" });
            runControl.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "A2" });
        }
    }
}
