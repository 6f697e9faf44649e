using System;
using System.IO;
using System.Linq;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.RunProcessing.Tests;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreEngine.RunPlanning.Tests
{
    /// <summary>
    /// The run planning as the bootstrapper joins it (its module beside the run processing, the
    /// liquid handling and the robot control), on the simulated engine.
    /// </summary>
    public class RunPlanningTests
    {
        private readonly SimulatedEngine engine = new SimulatedEngine();

        private readonly Fake<IWorkTableSerializationService> serialization = new Fake<IWorkTableSerializationService>();

        /// <summary>
        /// The names of the monitoring and serialization calls the tests look for.
        /// </summary>
        private readonly System.Collections.Generic.List<string> calls = new System.Collections.Generic.List<string>();

        public RunPlanningTests()
        {
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(RunPlanningTests).Assembly.Location);
            this.engine.Monitoring.With("ReportNonContinuationMessage", (Func<object[], object>)(a => { this.calls.Add("ReportNonContinuationMessage"); return null; }));
            this.serialization.With("SerializeWorktableTO", (Func<object[], object>)(a => { this.calls.Add("SerializeWorktableTO"); return null; }));
            this.engine.Container.RegisterInstance(this.serialization.Object);
            new RunPlanningModule(this.engine.Container).Initialize();
        }

        private IRunPlanningManager Manager
        {
            get { return this.engine.Container.Resolve<IRunPlanningManager>(); }
        }

        [Fact]
        public void PlanWorktableRefusesAConfigurationWithoutGraphOrWorktable()
        {
            var planner = this.engine.Container.Resolve<IWorktablePlanningAlgorithm>();

            Assert.Throws<InsufficientPlanningInformationException>(() => planner.PlanWorktable(new RunConfiguration { Gozintograph = null }));
            Assert.Throws<InsufficientPlanningInformationException>(() => planner.PlanWorktable(new RunConfiguration { WorktableSetup = null }));
        }

        [Fact]
        public void PlanRunReportsARefusedPlanningAndIsFreeAgainAfterwards()
        {
            Assert.Null(this.Manager.PlanRun(new RunConfiguration { Gozintograph = null }));

            Assert.Contains("ReportNonContinuationMessage", this.calls);
            Assert.True(this.Manager.RunPlanningStatus);
        }

        [Fact]
        public void RunPlanningManagerValidatesTheScriptAndSimulatesTheRunOnTheSimulator()
        {
            Assert.Null(this.Manager.ValidateScript(SimulatedEngine.RunConfiguration(SimulatedEngine.Script), true));
            Assert.Single(this.Manager.ValidateScript(SimulatedEngine.RunConfiguration("Transfer;1;BUF;S1;\n")));

            RunTasksAndResults result = this.Manager.SimulateRun(SimulatedEngine.RunConfiguration(SimulatedEngine.Script));

            Assert.Equal(TaskStatus.Completed, result.TaskList.Single().TaskStatus);
            Assert.Equal(new[] { "BUF-25", "S120", "BUF-25", "S220" }, this.engine.VolumeChanges);
            Assert.Contains("SerializeWorktableTO", this.calls);
            Assert.True(this.Manager.RunPlanningStatus);
        }
    }
}
