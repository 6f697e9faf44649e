/*
 * Checks the liquid grouping that runs after planning, by the message keys it logs and the tubes
 * it places. The constructor sets up the modules and labware as the other planning tests do. It
 * records the key of each `RalsatraMessage` passed to the monitoring's Log. It then splits the
 * mixing block's single segment so that A1 and A2 stay in segment 1 and A3 and A4 move to segment
 * 2. `PlanWithReagentsGrouped` adds BUF and ENZ as a group with the given constraints to the 20 µl
 * run and plans it. `Tubes` renders a block's tubes for comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.Common.ObjectModel.Worktable.LiquidGrouping;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.InventoryManagement;
using DraviTec.CoreEngine.RunProcessing.Tests;
using Ralsatra.ApplicationFramework.Internationalization;
using Unity;
using Xunit;
using EOSegment = DraviTec.CoreEngine.ObjectModel.Worktable.Segment;

namespace DraviTec.CoreEngine.RunPlanning.Tests
{
    /// <summary>
    /// The liquid grouping that follows the planning (the engine's configuration enables it), on
    /// the labware of <see cref="PlanningLabware"/> with the mixing block in two segments of two
    /// positions: the plan puts the master mix and BUF into the first, ENZ into the second.
    /// </summary>
    public class LiquidGroupingTests
    {
        private readonly SimulatedEngine engine = new SimulatedEngine();

        /// <summary>
        /// The keys of the messages the planning logs.
        /// </summary>
        private readonly List<string> logged = new List<string>();

        public LiquidGroupingTests()
        {
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(LiquidGroupingTests).Assembly.Location);
            // Log may receive other arguments as well; only message keys are kept, and the fake
            // returns null.
            this.engine.Monitoring.With("Log", (Func<object[], object>)(a =>
            {
                this.logged.AddRange(a.OfType<RalsatraMessage>().Select(m => m.MessageId.Key));
                return null;
            }));
            this.engine.Container.RegisterInstance(new Fake<IWorkTableSerializationService>().Object);
            new RunPlanningModule(this.engine.Container).Initialize();
            new InventoryManagementModule(this.engine.Container).Initialize();
            PlanningLabware.Register(this.engine.Container);

            // The adapter fake returns the same MB object on each lookup, so the split below is
            // what the planning sees.
            var mixBlock = this.engine.Container.Resolve<IAdapterRepository>().GetAdapterFromDB("MB");
            // `Single` throws unless `Block` built exactly one segment.
            EOSegment first = mixBlock.SegmentList.Single();
            // `Block` sets no segment id, so both segments get distinct ids here.
            first.Id = 1;
            var second = new EOSegment { Id = 2, Adapter = mixBlock };
            // The second segment shares the first's tube mapping object, whose `Segment` still
            // refers to the first.
            second.SegmentTubeMappingList.Add(first.SegmentTubeMappingList.Single());
            // `Skip(2)` leaves A1 and A2 in the first segment. `ToList` copies the rest, so
            // removing from the list does not disturb the loop.
            foreach (var position in first.AdapterPositionList.Skip(2).ToList())
            {
                first.AdapterPositionList.Remove(position);
                // The position's back-reference is moved as well, keeping both sides consistent.
                position.Segment = second;
                second.AdapterPositionList.Add(position);
            }

            mixBlock.SegmentList.Add(second);
        }

        /// <summary>
        /// The reagents BUF and ENZ grouped with the constraints given, in that order.
        /// </summary>
        private RunConfiguration PlanWithReagentsGrouped(params Constraint[] constraints)
        {
            RunConfiguration run = PlanningLabware.Run(20);
            var reagents = new LiquidGroup { LiquidGroupType = LiquidGroupType.PrimerProbes, OrderIndex = 1 };
            // The group holds the `Liquid` objects of the graph's own nodes, not copies made by
            // id.
            reagents.Liquids.AddRange(run.Gozintograph.Nodes.Where(n => n.Liquid.LiquidID == "BUF" || n.Liquid.LiquidID == "ENZ").Select(n => n.Liquid));
            reagents.Constraints.AddRange(constraints);
            run.LiquidGroups.Add(reagents);
            // The group is added before planning, so the grouping step sees it.
            return this.engine.Container.Resolve<IWorktablePlanningAlgorithm>().PlanWorktable(run);
        }

        private static string Tubes(WorktableSocket socket)
        {
            // Renders the tubes as label:liquid:volume joined by commas, e.g.
            // "A1:BUF:130,A2:ENZ:80". It throws if the socket holds no `Adapter`.
            return string.Join(",", ((Adapter)socket.SocketContent).Tubes.Select(t => t.Position.Label + ":" + t.Liquid.LiquidID + ":" + t.Liquid.Volume.Value));
        }

        [Fact]
        public void ReagentsSplitAcrossSegmentsAreRegroupedAndTheOtherLiquidsKeepTheirPlace()
        {
            RunConfiguration planned = this.PlanWithReagentsGrouped(
                new Constraint { ConstraintType = ConstraintType.SameAdapter, WeightFactor = WeightFactor.ConstraintIsMandatory },
                new Constraint { ConstraintType = ConstraintType.SameSegment, WeightFactor = WeightFactor.ConstraintIsOptional });

            // The success key shows the grouping step ran and succeeded, not only the planning.
            Assert.Contains("RunPlanning_LiquidGroupingSuccess", this.logged);
            // BUF and ENZ share the first segment; the master mix, in no group, is placed after
            // them, in the reagent block.
            Assert.Equal("A1:BUF:130,A2:ENZ:80", Tubes(planned.WorktableSetup.SocketM1));
            // The master mix is made during the run, so its tube starts at volume 0.
            Assert.Equal("A1:MM:0", Tubes(planned.WorktableSetup.SocketR1));
        }

        [Fact]
        public void AGroupWhoseFirstConstraintIsNotSameAdapterIsRegroupedAsWell()
        {
            // `SameAdapter` comes second here; the expected tubes match the first test all the
            // same.
            RunConfiguration planned = this.PlanWithReagentsGrouped(
                new Constraint { ConstraintType = ConstraintType.WithSameTubeType, WeightFactor = WeightFactor.ConstraintIsMandatory },
                new Constraint { ConstraintType = ConstraintType.SameAdapter, WeightFactor = WeightFactor.ConstraintIsMandatory },
                new Constraint { ConstraintType = ConstraintType.SameSegment, WeightFactor = WeightFactor.ConstraintIsOptional });

            Assert.Contains("RunPlanning_LiquidGroupingSuccess", this.logged);
            Assert.Equal("A1:BUF:130,A2:ENZ:80", Tubes(planned.WorktableSetup.SocketM1));
            Assert.Equal("A1:MM:0", Tubes(planned.WorktableSetup.SocketR1));
        }
    }
}
