namespace DraviTec.CoreEngine.Service.Tests
{
    using System.IO;
    using System.Linq;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.InventoryManagement;
    using Xunit;

    /// <summary>
    /// The run estimates the application's progress divides by, and the worktable its tip-refill
    /// page reads before any run, over WCF on the shipped database and robot constants.
    /// </summary>
    [Collection("Engine")]
    public class EstimateAndWorktableTests
    {
        private readonly RunningEngine engine;

        public EstimateAndWorktableTests(RunningEngine engine)
        {
            this.engine = engine;
        }

        [Fact]
        public void APlannedRunOfTheWizardsRequestHasTasksWithTimeRemaining()
        {
            var calibration = this.engine.Open<ICoreEngineCalibrationProxy>("Calibration");
            calibration.SaveOrUpdateAdapterXYCalibration("M1", "MB", "service");
            calibration.SaveOrUpdateAdapterXYCalibration("R1", "RB", "service");

            // The request gives no pipetting speeds: each transfer is estimated at the slowest rate.
            RunConfiguration planned = this.engine.Open<ICoreEngineRunPlanningProxy>("RunPlanning").PlanRun(RunJobTests.WizardRequest());

            Assert.True(planned.TaskList.Single().RemainingTime > 0);
        }

        [Fact]
        public void TheTipRefillPagesFirstCallGetsAWorktableBeforeAnyRun()
        {
            // The engine as first installed: it holds no worktable and none is preserved beside it
            // (PreservedWorktable.xml, which a stop writes and a start restores); started again.
            RobotState.InventoryManager.Inventory.WorktableSetup = null;
            File.Delete(WorkTableSerializationService.PreservedWorktablePath);
            this.engine.Restart();

            // As the page's GetPreviousRunWorkTableSetup reads it, through the run-control proxy.
            WorktableSetup worktable = this.engine.Open<ICoreEngineRunControlProxy>("RunControl").GetWorktableSetupFromLastRun();

            Assert.NotEmpty(worktable.GetAllSockets());
            Assert.Empty(worktable.GetAllNonemptySockets());
        }
    }
}
