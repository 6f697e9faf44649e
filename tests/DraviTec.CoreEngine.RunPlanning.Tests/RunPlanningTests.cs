using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.InventoryManagement;
using LabwareTube = DraviTec.CoreEngine.ObjectModel.Worktable.Tube;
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
            this.engine.Monitoring.With("ReportNonContinuationMessage", (Func<object[], object>)(a => { this.calls.Add("ReportNonContinuationMessage"); return null; }))
                .With("ReportContinuationMessage", (Func<object[], object>)(a => { this.calls.Add("ReportContinuationMessage"); return null; }));
            this.serialization.With("SerializeWorktableTO", (Func<object[], object>)(a => { this.calls.Add("SerializeWorktableTO"); return null; }));
            this.engine.Container.RegisterInstance(this.serialization.Object);
            new RunPlanningModule(this.engine.Container).Initialize();
        }

        /// <summary>
        /// The planner on the inventory module, whose repositories serve the labware of
        /// <see cref="PlanningLabware"/>.
        /// </summary>
        private IWorktablePlanningAlgorithm Planner()
        {
            new InventoryManagementModule(this.engine.Container).Initialize();
            PlanningLabware.Register(this.engine.Container);
            return this.engine.Container.Resolve<IWorktablePlanningAlgorithm>();
        }

        /// <summary>
        /// The planner on blocks whose positions take the given tubes, with the further tubes known
        /// to the database as well.
        /// </summary>
        private IWorktablePlanningAlgorithm Planner(LabwareTube[] blockTubes, params LabwareTube[] furtherTubes)
        {
            new InventoryManagementModule(this.engine.Container).Initialize();
            PlanningLabware.Register(this.engine.Container, blockTubes, furtherTubes);
            return this.engine.Container.Resolve<IWorktablePlanningAlgorithm>();
        }

        /// <summary>
        /// The run configuration as the engine receives it from the application over WCF.
        /// </summary>
        private static RunConfiguration AsReceived(RunConfiguration runConfiguration)
        {
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(RunConfiguration));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, runConfiguration);
                stream.Position = 0;
                return (RunConfiguration)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// The planner itself, not behind its service proxy, so that the graph it planned can be
        /// read.
        /// </summary>
        private WorktablePlanningAlgorithm UnwrappedPlanner(LabwareTube[] blockTubes, params LabwareTube[] furtherTubes)
        {
            this.Planner(blockTubes, furtherTubes);
            return this.engine.Container.Resolve<WorktablePlanningAlgorithm>();
        }

        /// <summary>
        /// The node of a liquid in the graph of the adapter combination that the planner chose.
        /// </summary>
        private static GozintoGraphNodePlus PlannedNode(WorktablePlanningAlgorithm planner, string liquidId)
        {
            object adapterGraph = typeof(WorktablePlanningAlgorithm).GetField("adapterGraph", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(planner);
            var graph = (GozintoGraphPlus)adapterGraph.GetType().GetProperty("Value").GetValue(adapterGraph);
            return graph.GozintoGraphNodePlusList.Single(node => node.Node.Liquid.LiquidID == liquidId);
        }

        private static System.Collections.Generic.IEnumerable<Tube> TubesOf(WorktableSocket socket)
        {
            return ((Adapter)socket.SocketContent).Tubes;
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
        public void PlanWorktableFillsTheMixingBlockPlacesATipRackAndWritesTheRunScript()
        {
            RunConfiguration planned = this.Planner().PlanWorktable(AsReceived(PlanningLabware.Run(20)));

            // The free positions are taken in order, the mixing block's first. The master mix
            // (BUF 30 + ENZ 10 for each assay point) is made in its tube, so the transfers into
            // it bring what it gives (2 x 20 + 5 over-aspirated) and its 50 µl dead volume, in
            // the shares of its parts: BUF 75, ENZ 25. A reagent tube holds what its transfer
            // takes, the 5 µl over-aspirated and its own dead volume: BUF 130, ENZ 80.
            var mixBlock = (Adapter)planned.WorktableSetup.SocketM1.SocketContent;
            Assert.Equal("MB", mixBlock.AdapterId);
            Assert.Equal(new[] { "A1:MM:0", "A2:BUF:130", "A3:ENZ:80" }, mixBlock.Tubes.Select(t => t.Position.Label + ":" + t.Liquid.LiquidID + ":" + t.Liquid.Volume.Value));
            Assert.Null(planned.WorktableSetup.SocketR1.SocketContent);
            // The master mix is made in the mixing block's layer (1), the assay points in the
            // destination layer (2).
            Assert.Equal(
                new[] { "BUF;MM;75;1", "ENZ;MM;25;1", "MM;P1;20;2", "MM;P2;20;2", "S1;P1;5;2", "S2;P2;5;2" },
                planned.Runscript.Script.Split('\n').Where(line => line.StartsWith("TransferLiquid;", StringComparison.Ordinal)).Select(line => string.Join(";", line.Split(';').Skip(2).Take(3).Concat(line.Split(';').Skip(10).Take(1)))));

            // The samples stay in the input plate and the assay points start empty.
            Assert.Equal("Plate 96", ((Plate)planned.WorktableSetup.SocketC1.SocketContent).Name);
            Assert.All(((Plate)planned.WorktableSetup.SocketC2.SocketContent).Wells, w => Assert.Equal(0, w.Liquid.Volume.Value));

            // The 75 µl transfer takes a 200 µl tip, the others 50 µl tips: both racks are placed.
            Assert.Equal("TR50", ((TipRack)planned.WorktableSetup.SocketA1.SocketContent).TipRackId);
            Assert.Equal("TR200", ((TipRack)planned.WorktableSetup.SocketA2.SocketContent).TipRackId);
            Assert.Equal(6, planned.TaskList.Single().CommandIdList.Count);
        }

        [Fact]
        public void PlanWorktableRefusesAVolumeThatNoBlockHolds()
        {
            Assert.Throws<NoSuitableAdapterCombinationAvailableException>(() => this.Planner().PlanWorktable(PlanningLabware.Run(5000)));
        }

        [Fact]
        public void PlanWorktablePutsEachLiquidIntoTheSmallestTubeThatHoldsIt()
        {
            // The master mix (210 µl, 50 µl dead volume) is too much for the 250 µl tube that
            // holds the reagents.
            RunConfiguration planned = this.Planner(new[] { PlanningLabware.Tube("T1500", 1500, 50), PlanningLabware.Tube("T250", 250, 50) }).PlanWorktable(PlanningLabware.Run(100));

            Assert.Equal(new[] { "MM:T1500", "BUF:T250", "ENZ:T250" }, TubesOf(planned.WorktableSetup.SocketM1).Select(t => t.Liquid.LiquidID + ":" + t.TubeId));
        }

        [Fact]
        public void PlanWorktableSpreadsAReagentThatNoTubeHoldsOverSeveralTubesAndMarksItAssigned()
        {
            // BUF needs 140 µl, a 185 µl tube gives 135 besides its dead volume.
            WorktablePlanningAlgorithm planner = this.UnwrappedPlanner(new[] { PlanningLabware.Tube("T185", 185, 50) });

            RunConfiguration planned = planner.PlanWorktable(PlanningLabware.Run(60));

            Assert.Equal(new[] { "A1:MM:0", "A2:BUF:185", "A3:BUF:185", "A4:ENZ:100" }, TubesOf(planned.WorktableSetup.SocketM1).Select(t => t.Position.Label + ":" + t.Liquid.LiquidID + ":" + t.Liquid.Volume.Value));
            GozintoGraphNodePlus reagent = PlannedNode(planner, "BUF");
            Assert.Equal(2, reagent.PositionPlusList.Count);
            Assert.True(reagent.IsAssigned);
        }

        [Fact]
        public void PlanWorktableRefusesAPreferredTubeThatTheLabwareDoesNotKnow()
        {
            RunConfiguration run = PlanningLabware.Run(20);
            run.TubeTypePreferences.Add("BUF", new TubePreferences { TubeId = "T2000" });

            Assert.Throws<NoSuitableAdapterCombinationAvailableException>(() => this.Planner().PlanWorktable(run));
        }

        [Fact]
        public void PlanWorktableRefusesAPreferredTubeWithoutVolumeWhenNoTubeOfTheLiquidsClassIsKnown()
        {
            RunConfiguration run = PlanningLabware.Run(20);
            run.Gozintograph.Nodes.Single(node => node.Liquid.LiquidID == "BUF").Liquid.ContainerClassId = "Tube 2 ml";
            run.TubeTypePreferences.Add("BUF", new TubePreferences { TubeId = "T100" });

            Assert.Throws<NoSuitableAdapterCombinationAvailableException>(() => this.Planner(new[] { PlanningLabware.Tube("T1500", 1500, 50) }, PlanningLabware.Tube("T100", 100, 50)).PlanWorktable(run));
        }

        [Fact]
        public void PlanWorktableMarksAReagentThatFillsItsPreferredTubesExactlyAssigned()
        {
            // BUF needs 80 µl; filled with 90 µl, a tube of 50 µl dead volume gives 40.
            WorktablePlanningAlgorithm planner = this.UnwrappedPlanner(new[] { PlanningLabware.Tube("T1500", 1500, 50) }, PlanningLabware.Tube("T100", 100, 50));
            RunConfiguration run = PlanningLabware.Run(20);
            run.TubeTypePreferences.Add("BUF", new TubePreferences { TubeId = "T100", VolumeInTube = (QGVolume)90 });

            planner.PlanWorktable(run);

            GozintoGraphNodePlus reagent = PlannedNode(planner, "BUF");
            Assert.Equal(new[] { "T100:90", "T100:90" }, reagent.PositionPlusList.Select(p => p.TubeId + ":" + p.Volume.Value));
            Assert.True(reagent.IsAssigned);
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

        [Fact]
        public void AFailedRunReportsItsErrorAndReportsALostConnectionOnlyOnceTheConnectionIsLost()
        {
            RunConfiguration failing = SimulatedEngine.RunConfiguration("Transfer;1;BUF;S1;\n");

            Assert.Null(this.Manager.SimulateRun(failing));
            Assert.Equal(new[] { "SerializeWorktableTO", "ReportNonContinuationMessage" }, this.calls);

            RobotState.ConnectionState = ConnectionState.Disconnected;
            this.calls.Clear();
            Assert.Null(this.Manager.ExecuteRun(failing));
            Assert.Equal(new[] { "SerializeWorktableTO", "ReportContinuationMessage" }, this.calls);
        }
    }
}
