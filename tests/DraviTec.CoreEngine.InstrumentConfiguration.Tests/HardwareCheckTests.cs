/*
 * Tests three hardware-check operations of the instrument configuration: a test tip pickup, the
 * home opto alignment check and the trough adapter combinations of a socket. Each test scripts its
 * fakes with With, either with a fixed result or with a function that gets the call's arguments.
 * It then calls the operation and checks what it returned, what it moved or what it reported
 * through the monitoring fake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Tests;
using Unity;
using Xunit;
using EO = DraviTec.CoreEngine.ObjectModel.Worktable;
using GlobalAxis = DraviTec.CoreEngine.Infrastructure.GlobalAxis;

namespace DraviTec.CoreEngine.InstrumentConfiguration.Tests
{
    public partial class InstrumentConfigurationTests
    {
        [Fact]
        public void A_test_pickup_takes_a_clean_tip_from_the_calibrated_tip_rack_on_the_socket()
        {
            // A1 holds no tip and B1 holds one, so B1 is the only position a pickup can take.
            var tipRack = new TipRack { TipRackId = "TR200", TipCapacity = 200 };
            tipRack.PositionList.Add(new Position { Label = "A1" });
            tipRack.PositionList.Add(new Position { Label = "B1", IsTipAvailable = true });
            configuration.UpdateWorkTableWithSocket(new WorktableSocket { SocketName = "A1", SocketContent = tipRack });
            // Only B1 has a well position (30, 45), and the other labels get null. The recorded
            // move therefore shows which position was chosen.
            plates.With("GetTipRackFromDB", new EO.TipRack { TipRackId = "TR200", Tip = new EO.Tip { TipId = "T200", Capacity = 200 } })
                .With("GetWellPositionFromTipRack", (Func<object[], object>)(args => ((WellIdentifier)args[0]).PositionLabel == "B1" ? new Position2D { XPosition = 30, YPosition = 45 } : null));
            var moves = new List<double>();
            // Records X, then Y, for each XY move.
            robot.With("MoveToXYPosition", (Func<object[], object>)(args => { moves.Add((double)args[0]); moves.Add((double)args[1]); return null; }));

            Assert.True(configuration.TestTipPickup("A1", "TR200"));

            Assert.Equal(new[] { 30d, 45d }, moves);
            Assert.False(tipRack.PositionList[1].IsTipAvailable);
            Assert.Equal("T200", RobotState.CurrentTip.TipId);
            // RobotState is static, so the held tip is cleared before the next pickup and for any
            // later test.
            RobotState.CurrentTip = null;

            // The rack holds no clean tip any more.
            Assert.Throws<RunOutOfTipsException>(() => configuration.TestTipPickup("A1", "TR200"));
        }

        [Fact]
        public void The_home_opto_check_counts_the_steps_an_axis_moves_until_its_opto_no_longer_sees_it()
        {
            var position = new Dictionary<Axis, int>();
            // Models each axis position in steps. Homing sets it to 0, and a move adds the rounded
            // distance times 80, or times 1 on the P axis. The opto sees the axis while it is
            // below 4 steps, or below 7 on Z. For example, a move of 0.0125 mm on X adds
            // round(0.0125 × 80) = 1 step.
            robot.With("GetStepsForDistance", 32000)
                .With("MoveToAxisHome", (Func<object[], object>)(args => position[(Axis)args[0]] = 0))
                .With("MoveOnAxis", (Func<object[], object>)(args => position[(Axis)args[0]] += (int)Math.Round((double)args[1] * ((Axis)args[0] == Axis.PAxis ? 1 : 80))))
                .With("IsAxisAtHome", (Func<object[], object>)(args =>
                {
                    var globalAxis = (GlobalAxis)args[0];
                    Axis axis = globalAxis == GlobalAxis.XAxis ? Axis.XAxis : globalAxis == GlobalAxis.YAxis ? Axis.YAxis : globalAxis == GlobalAxis.ZAxis ? Axis.ZAxis : Axis.PAxis;
                    // Written into the argument array, which is how the fake fills the call's out
                    // parameter. The returned true is the call's own result.
                    args[1] = position[axis] < (axis == Axis.ZAxis ? 7 : 4);
                    return true;
                }));
            container.RegisterInstance<IRobotConstants>(new Fake<IRobotConstants>()
                .With("WorkTableStepsPerMM", new Dictionary<Axis, double> { { Axis.XAxis, 80 }, { Axis.YAxis, 80 }, { Axis.ZAxis, 80 } })
                .With("WorkTableSize", new Dictionary<Axis, double> { { Axis.XAxis, 400 }, { Axis.YAxis, 300 }, { Axis.ZAxis, 150 }, { Axis.PAxis, 3000 } }).Object);
            TestResult reported = null;
            monitoring.With("ReportTestCompletedStatus", (Func<object[], object>)(args => reported = (TestResult)args[0]));

            // X leaves the opto at 4 steps, the threshold set in the fake.
            Assert.Equal(4, configuration.CheckHomeOptoAlignment(GlobalAxis.XAxis));
            // The check homes the axis again after counting, which brings it back to 0.
            Assert.Equal(0, position[Axis.XAxis]);

            // Without an axis, every axis is checked, and one HomeOptoAlignmentTestResult is
            // reported, which the monitoring fake captures.
            configuration.CheckHomeOptoAlignment();

            var result = Assert.IsType<HomeOptoAlignmentTestResult>(reported);
            // The counts in the order X, Y, Z, P match the fake's thresholds: 4, 4, 7, 4.
            Assert.Equal(new[] { 4, 4, 7, 4 }, result.HomeOptoAlignmentAxisResult.Select(r => r.HomeOptoOffsetSteps));
            // Z's 7 steps fail while the 4-step axes pass. Here that one failing axis is enough to
            // fail the overall result.
            Assert.Equal(TestResultStatus.Fail, result.HomeOptoAlignmentAxisResult[2].TestResultStatus);
            Assert.Equal(TestResultStatus.Fail, result.OverallResult);
        }

        [Fact]
        public void The_trough_combinations_of_a_socket_are_the_trough_positions_of_its_calibrated_adapters()
        {
            // Two trough positions, 1 and 2, each holding a trough with a capacity of 300 and a
            // dead volume of 20. Position 3 holds a tube that is not a trough.
            var trough = new EO.Tube { TubeId = "TROUGH", IsTrough = true, LiquidContainerSpec = new EO.LiquidContainerSpec { Capacity = 300, DeadVolume = 20 } };
            var troughSegment = new EO.Segment();
            troughSegment.SegmentTubeMappingList.Add(new EO.SegmentTubeMapping { Tube = trough, Segment = troughSegment });
            troughSegment.AdapterPositionList.Add(new EO.AdapterPosition { Label = "1" });
            troughSegment.AdapterPositionList.Add(new EO.AdapterPosition { Label = "2" });
            var tubeSegment = new EO.Segment();
            tubeSegment.SegmentTubeMappingList.Add(new EO.SegmentTubeMapping { Tube = new EO.Tube { TubeId = "T2ML" }, Segment = tubeSegment });
            tubeSegment.AdapterPositionList.Add(new EO.AdapterPosition { Label = "3" });
            var adapter = new EO.Adapter { AdapterId = "TROUGHADAPTER" };
            adapter.SegmentList.Add(troughSegment);
            adapter.SegmentList.Add(tubeSegment);
            // "R1" maps to the socket id "ReagentBlockPosition", and only that id gets adapters.
            // Any other name keeps its own name as the id and gets an empty list, so "C1" yields
            // nothing.
            calibrationData.With("GetSocketDetails", (Func<object[], object>)(args => new EO.Socket { SocketId = (string)args[0] == "R1" ? "ReagentBlockPosition" : (string)args[0] }))
                .With("CompatibleAdapterForSocket", (Func<object[], object>)(args => (string)args[1] == "ReagentBlockPosition" ? new List<EO.Adapter> { adapter, new EO.Adapter { AdapterId = "TUBEADAPTER" } } : new List<EO.Adapter>()));

            AdapterCombination combination = Assert.Single(configuration.GetAdapterTroughCombinationsForQIAcubeHT("R1"));

            // Position 3 is left out because its tube is not a trough.
            Assert.Equal(new[] { "1", "2" }, combination.Positions.Select(p => p.PositionLabel));
            Assert.All(combination.Positions, p => Assert.Equal("TROUGHADAPTER", p.AdapterId));
            // 560 = 2 × (300 − 20), the capacity less the dead volume for each of the two trough
            // positions.
            Assert.Equal(560, combination.CalculateTotalCapacity().Value);
            Assert.Empty(configuration.GetAdapterTroughCombinationsForQIAcubeHT("C1"));
        }
    }
}
