/*
 * Checks the service tests the configuration manager runs on the robot: the loss-of-steps test,
 * the P-axis stress test and its stop request, and the time estimate for a system check. Robot and
 * monitoring fakes record the moves, homing calls, messages and reported results. Z-axis losses
 * come from a queue, so the two cycles measure 0 and then 3. The static stop-request flag is reset
 * at the end of the stress test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.Common.ObjectModel.Resources;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Tests;
using Unity;
using Xunit;
using TestAxis = DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis;

namespace DraviTec.CoreEngine.InstrumentConfiguration.Tests
{
    public partial class InstrumentConfigurationTests
    {
        [Fact]
        public void The_loss_of_steps_check_measures_every_axis_from_its_far_end_and_reports_which_lost_steps()
        {
            var movedTo = new List<Tuple<Axis, double>>();
            // LossOfStepsTest(2) runs two cycles, so Z is measured 0 and then 3; a third Z
            // measurement would make Dequeue throw. Every other axis always measures 0.
            var zLosses = new Queue<double>(new[] { 0d, 3d });
            // MovePAxisToPosition takes no axis argument, so its moves are recorded as PAxis.
            robot.With("MoveAxisToPosition", (Func<object[], object>)(args => { movedTo.Add(Tuple.Create((Axis)args[0], (double)args[1])); return null; }))
                .With("MovePAxisToPosition", (Func<object[], object>)(args => { movedTo.Add(Tuple.Create(Axis.PAxis, (double)args[0])); return null; }))
                .With("MeasureAndLogLossOfSteps", (Func<object[], object>)(args => (Axis)args[0] == Axis.ZAxis ? zLosses.Dequeue() : 0d));
            TestResult reported = null;
            monitoring.With("ReportTestCompletedStatus", (Func<object[], object>)(args => reported = (TestResult)args[0]));
            // Set on the shared instrument that monitoring's Instrument returns.
            instrument.SerialNumber = "QHT-1";

            configuration.LossOfStepsTest(2);

            // Each axis is driven to the worktable size registered in the constructor: 400, 300,
            // 150 and 3000.
            Assert.Equal(new[] { Tuple.Create(Axis.XAxis, 400d), Tuple.Create(Axis.YAxis, 300d), Tuple.Create(Axis.ZAxis, 150d), Tuple.Create(Axis.PAxis, 3000d) }, movedTo.Take(4));
            // Two cycles of four moves give 8 moves.
            Assert.Equal(8, movedTo.Count);
            var result = Assert.IsType<LossOfStepsTestResult>(reported);
            Assert.Equal("QHT-1", result.InstrumentSerialNumber);
            Assert.Equal(TestResultStatus.Failed, result.OverallResult);
            // The two GlobalAxis enums are different types, so they are compared as ints, in the
            // order X, Y, Z, P.
            Assert.Equal(new[] { TestAxis.XAxis, TestAxis.YAxis, TestAxis.ZAxis, TestAxis.PAxis }.Select(a => (int)a), result.AxisAndLossOfStepsTestResultList.Select(p => (int)p.GlobalAxis));
            AxisLossOfStepsTestResult z = result.AxisAndLossOfStepsTestResultList[2].AxisLossOfStepsTestResult;
            // Z measured 0 then 3, giving minimum 0, maximum 3, average (0 + 3) / 2 = 1.5, and 3
            // as the number of steps lost.
            Assert.Equal(new[] { 3d, 0d, 3d, 1.5 }, new[] { z.NumberOfStepsLost, z.MinimalLossOfSteps, z.MaximalLossOfSteps, z.AverageLossOfSteps });
            Assert.Equal(TestResultStatus.Failed, z.TestResultStatus);
            // X lost nothing and passes, while the Z failure makes the overall result fail.
            Assert.Equal(TestResultStatus.Passed, result.AxisAndLossOfStepsTestResultList[0].AxisLossOfStepsTestResult.TestResultStatus);
        }

        [Fact]
        public void A_stress_test_reports_each_iteration_and_its_end_and_stops_when_asked()
        {
            var messages = new List<DraviTecMessage>();
            monitoring.With("ReportNonContinuationMessage", (Func<object[], object>)(args => { messages.Add(((StatusMessage)args[0]).Message); return null; }));
            int homed = 0;
            // Every homing call must be for the P axis. The second one requests a stop from inside
            // the robot call, while the test is still running.
            robot.With("MoveToAxisHome", (Func<object[], object>)(args =>
            {
                Assert.Equal(Axis.PAxis, args[0]);
                if (++homed == 2)
                {
                    configuration.StopTest();
                }

                return null;
            }));

            // The application sends -1 for a test that repeats until it is stopped.
            configuration.CyclePAxisStressTest(-1);

            // With -1, the test repeats until stopped, so it ends after the second homing.
            Assert.Equal(2, homed);
            // One iteration message per homing is expected, followed by a message that the test
            // ended.
            Assert.Equal(
                new[] { Messages.MessageKeys.CoreEngine_Service_CurrentIteration.Id, Messages.MessageKeys.CoreEngine_Service_CurrentIteration.Id, Messages.MessageKeys.CoreEngine_Service_TestEnded.Id },
                messages.Select(m => m.MessageId));
            // The second iteration message carries the iteration number 2.
            Assert.Equal(2, messages[1].MessageParameters.Single());

            // The next test starts afresh.
            configuration.CyclePAxisStressTest(1);
            // One homing for one iteration: the earlier stop request does not cut the new test
            // short.
            Assert.Equal(3, homed);
            // The flag is static, so it is cleared here to keep it from affecting other tests.
            RobotState.IsStopTestRequested = false;
        }

        [Fact]
        public void The_time_of_a_system_check_is_estimated_from_the_recorded_durations()
        {
            container.RegisterInstance<IMethodExecutionRepository>(new Fake<IMethodExecutionRepository>()
                .With("MethodFloatingAverage", new Dictionary<string, double> { { "LossOfStepsTest", 460 } }).Object);

            // 10 runs × the 460 average = 4600.
            Assert.Equal(4600, configuration.GetEstimatedTimeForSystemCheck(10, "LossOfStepsTest"));
            // A check with no recorded average is estimated at 0.
            Assert.Equal(0, configuration.GetEstimatedTimeForSystemCheck(10, "CheckVacuumPressure"));
        }
    }
}
