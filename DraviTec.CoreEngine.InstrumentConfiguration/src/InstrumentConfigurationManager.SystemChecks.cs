using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Resources;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.InstrumentConstantTO;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using TipRack = DraviTec.Common.ObjectModel.Worktable.TipRack;
using Instrument = DraviTec.Common.Infrastructure.Instrument;
using TestAxis = DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis;

namespace DraviTec.CoreEngine.InstrumentConfiguration
{
    /// <summary>
    /// The system checks and stress tests of the service dialogs, carried out with the robot
    /// control manager. A stress test reports each iteration it starts and its end to the
    /// application (service messages); a system check reports its result. A test stops before
    /// its next step once StopTest was asked for.
    /// </summary>
    public partial class InstrumentConfigurationManager
    {
        /// <summary>
        /// The axes whose loss of steps is measured, in this order.
        /// </summary>
        private static readonly Axis[] LossOfStepsAxes = { Axis.XAxis, Axis.YAxis, Axis.ZAxis, Axis.PAxis };

        /// <summary>
        /// Draws the positions of the random stress test.
        /// </summary>
        private readonly Random random = new Random();

        /// <summary>
        /// The time a system check takes: the operations times the floating average of the
        /// durations recorded for it on the connected instrument (none recorded: 0).
        /// </summary>
        public double GetEstimatedTimeForSystemCheck(int numberOfOperations, string systemCheckMethodName)
        {
            double average;
            _container.Resolve<IMethodExecutionRepository>().MethodFloatingAverage(MonitoringManager.Instrument).TryGetValue(systemCheckMethodName, out average);
            return numberOfOperations * average;
        }

        /// <summary>
        /// Measures the loss of steps of the X, Y, Z and P axes as often as asked and reports the
        /// result of every axis: an axis passes when it lost no step.
        /// </summary>
        public void LossOfStepsTest(int numberOfOperations)
        {
            RobotState.IsStopTestRequested = false;
            Dictionary<Axis, List<double>> losses = LossOfStepsAxes.ToDictionary(a => a, a => new List<double>());
            for (int operation = 0; operation < numberOfOperations && RobotState.CanExecuteTest(); operation++)
            {
                MeasureLossOfSteps(losses);
            }

            LossOfStepsTestResult result = NewTestResult(new LossOfStepsTestResult());
            foreach (KeyValuePair<Axis, List<double>> axisLosses in losses.Where(l => l.Value.Count > 0))
            {
                AxisLossOfStepsTestResult axisResult = new AxisLossOfStepsTestResult
                {
                    Axis = ToTestAxis(axisLosses.Key),
                    NumberOfStepsLost = axisLosses.Value.Sum(),
                    MinimalLossOfSteps = axisLosses.Value.Min(),
                    MaximalLossOfSteps = axisLosses.Value.Max(),
                    AverageLossOfSteps = axisLosses.Value.Average(),
                    TestResultStatus = axisLosses.Value.All(l => l == 0) ? TestResultStatus.Passed : TestResultStatus.Failed
                };
                result.AxisAndLossOfStepsTestResultList.Add(new AxisLossOfStepsTestResultPair { GlobalAxis = axisResult.Axis, AxisLossOfStepsTestResult = axisResult });
            }

            result.OverallResult = !RobotState.CanExecuteTest() ? TestResultStatus.Stopped
                : result.AxisAndLossOfStepsTestResultList.All(p => p.AxisLossOfStepsTestResult.TestResultStatus == TestResultStatus.Passed) ? TestResultStatus.Passed : TestResultStatus.Failed;
            MonitoringManager.ReportTestCompletedStatus(result);
        }

        /// <summary>
        /// Measures the loss of steps of the X, Y, Z and P axes in every iteration.
        /// </summary>
        public void LossOfStepsStressTest(int iterations)
        {
            Dictionary<Axis, List<double>> losses = LossOfStepsAxes.ToDictionary(a => a, a => new List<double>());
            RunStressTest(iterations, () => MeasureLossOfSteps(losses));
        }

        /// <summary>
        /// Moves the head to the four corners of the worktable in every iteration, checking that it
        /// stands where it was sent and cycling the plunger at each corner.
        /// </summary>
        public void RectangleStressTest(int iterations)
        {
            double width = RobotState.RobotConstants.WorkTableSize[Axis.XAxis];
            double depth = RobotState.RobotConstants.WorkTableSize[Axis.YAxis];
            RunStressTest(iterations, () =>
            {
                foreach (Position2D corner in new[] { new Position2D(), new Position2D { XPosition = width }, new Position2D { XPosition = width, YPosition = depth }, new Position2D { YPosition = depth } })
                {
                    RobotControlManager.MoveToLocationAndCheck(corner, true);
                }
            });
        }

        /// <summary>
        /// Moves the head to a position drawn at random on the worktable in every iteration,
        /// checking that it stands where it was sent.
        /// </summary>
        public void RandomStressTest(int iterations)
        {
            double width = RobotState.RobotConstants.WorkTableSize[Axis.XAxis];
            double depth = RobotState.RobotConstants.WorkTableSize[Axis.YAxis];
            RunStressTest(iterations, () => RobotControlManager.MoveToLocationAndCheck(new Position2D { XPosition = random.NextDouble() * width, YPosition = random.NextDouble() * depth }, false));
        }

        /// <summary>
        /// Moves the Z, Y, X and P axes each to the far end of the worktable and home again in every
        /// iteration.
        /// </summary>
        public void CycleAllAxesStressTest(int iterations)
        {
            RunStressTest(iterations, () =>
            {
                foreach (Axis axis in new[] { Axis.ZAxis, Axis.YAxis, Axis.XAxis, Axis.PAxis })
                {
                    CycleAxis(axis);
                }
            });
        }

        /// <summary>
        /// The cycle of all axes of CycleAllAxesStressTest: the interface describes the two alike and
        /// the stress test page waits for the same iteration and end messages.
        /// </summary>
        public void CycleAllAxesNewStressTest(int iterations)
        {
            CycleAllAxesStressTest(iterations);
        }

        /// <summary>
        /// Moves the plunger to its far end and home again in every iteration.
        /// </summary>
        public void CyclePAxisStressTest(int iterations)
        {
            RunStressTest(iterations, () => CycleAxis(Axis.PAxis));
        }

        /// <summary>
        /// Moves the head in single steps over the smallest rectangle at the home corner of the
        /// worktable in every iteration (the robot constants give no tiny steps test position).
        /// </summary>
        public void RectangleTinyStepsStressTest(int iterations)
        {
            Position2D oneStep = new Position2D { XPosition = 1 / RobotState.RobotConstants.WorkTableStepsPerMM[Axis.XAxis], YPosition = 1 / RobotState.RobotConstants.WorkTableStepsPerMM[Axis.YAxis] };
            RunStressTest(iterations, () => RobotControlManager.MoveToLocationInTinySteps(new Position2D(), oneStep));
        }

        /// <summary>
        /// Picks up a tip of the first tip rack on the worktable and discards it in every
        /// iteration.
        /// </summary>
        public void PickupTipsStressTest(int iterations)
        {
            TipRack tipRack = InventoryManagement.Inventory.WorktableSetup?.GetAllNonemptySockets().Select(s => s.SocketContent).OfType<TipRack>().FirstOrDefault();
            if (tipRack == null)
            {
                throw new RunOutOfTipsException();
            }

            RunStressTest(iterations, () =>
            {
                GetNewTip(tipRack.TipCapacity);
                RobotControlManager.DiscardTip();
            });
        }

        /// <summary>
        /// Drives the plunger back by the steps it stands at, with the axis' home power, and homes
        /// it directly to its home sensor.
        /// </summary>
        public void UnjamPAxis()
        {
            RobotControlManager.MovePAxisRelativeToUnjam(-RobotState.CurrentPositions[Axis.PAxis], RobotState.RobotConstants.HomePower[Axis.PAxis], true);
            RobotControlManager.MoveToPAxisHomeDirectly();
        }

        /// <summary>
        /// Tests that the vacuum station holds the sealing detection pressure under the sealing
        /// set pressure (the robot control's vacuum stable test) and reports the result.
        /// </summary>
        public void VacuumPressureTest()
        {
            RobotState.IsStopTestRequested = false;
            Vacuum vacuum = RobotState.RobotConstants.Vacuum;
            double maxPumpPower, minPumpPower, averagePumpEffort;
            bool stable = RobotControlManager.VacuumStableTest(vacuum.SealingSetPressure, vacuum.SealingDetectionPressure, vacuum.SealingTolerance, vacuum.StableTestStartDelay, vacuum.SealingTolerance, vacuum.StableTestCheckInterval, (int)vacuum.SealingVacuumTimeout, out maxPumpPower, out minPumpPower, out averagePumpEffort);
            VacuumTestResult result = NewTestResult(new VacuumTestResult());
            result.OverallResult = !RobotState.CanExecuteTest() ? TestResultStatus.Stopped : stable ? TestResultStatus.Passed : TestResultStatus.Failed;
            result.VacuumTestResults.Add(new SingleVacuumTestResult { Pressure = vacuum.SealingDetectionPressure, MaximumPumpPower = maxPumpPower, MinimumPumpPower = minPumpPower, AverageHoldingPumpPower = averagePumpEffort, Result = result.OverallResult });
            MonitoringManager.ReportTestCompletedStatus(result);
        }

        /// <summary>
        /// Runs the iterations of a stress test (a negative count: until the test is stopped),
        /// reporting each iteration as it starts and the end of the test.
        /// </summary>
        private void RunStressTest(int iterations, Action iteration)
        {
            RobotState.IsStopTestRequested = false;
            try
            {
                for (int i = 1; (iterations < 0 || i <= iterations) && RobotState.CanExecuteTest(); i++)
                {
                    ReportServiceMessage(Messages.MessageKeys.CoreEngine_Service_CurrentIteration.Id, i);
                    iteration();
                }
            }
            finally
            {
                ReportServiceMessage(Messages.MessageKeys.CoreEngine_Service_TestEnded.Id);
            }
        }

        /// <summary>
        /// Moves each axis to the far end of the worktable and measures the steps it loses on its
        /// way home.
        /// </summary>
        private void MeasureLossOfSteps(Dictionary<Axis, List<double>> losses)
        {
            foreach (Axis axis in LossOfStepsAxes)
            {
                if (!RobotState.CanExecuteTest())
                {
                    return;
                }

                MoveToFarEnd(axis);
                losses[axis].Add(RobotControlManager.MeasureAndLogLossOfSteps(axis));
            }
        }

        private void CycleAxis(Axis axis)
        {
            MoveToFarEnd(axis);
            RobotControlManager.MoveToAxisHome(axis);
        }

        /// <summary>
        /// Moves the axis to the far end of the worktable; the P axis, whose positions are steps,
        /// through the robot control's P axis move.
        /// </summary>
        private void MoveToFarEnd(Axis axis)
        {
            if (axis == Axis.PAxis)
            {
                RobotControlManager.MovePAxisToPosition(RobotState.RobotConstants.WorkTableSize[axis], 0, true);
            }
            else
            {
                RobotControlManager.MoveAxisToPosition(axis, RobotState.RobotConstants.WorkTableSize[axis], 0, true);
            }
        }

        private void ReportServiceMessage(int messageId, params object[] parameters)
        {
            MonitoringManager.ReportNonContinuationMessage(new StatusMessage(MessageClass.Service, false, messageId, parameters), CoreEngineLogCategory.CoreEngine);
        }

        /// <summary>
        /// A test result of the connected instrument, carried out now.
        /// </summary>
        private T NewTestResult<T>(T result)
            where T : TestResult
        {
            Instrument instrument = MonitoringManager.Instrument;
            result.ExecutionDateTime = DateTime.Now;
            result.InstrumentSerialNumber = instrument.SerialNumber;
            result.PipettorHeadSerialNumber = instrument.PipettorHeadId;
            return result;
        }

        private static TestAxis ToTestAxis(Axis axis)
        {
            switch (axis)
            {
                case Axis.XAxis:
                    return TestAxis.XAxis;
                case Axis.YAxis:
                    return TestAxis.YAxis;
                case Axis.ZAxis:
                    return TestAxis.ZAxis;
                default:
                    return TestAxis.PAxis;
            }
        }
    }
}
