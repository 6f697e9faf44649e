using System.Collections.Generic;
using System.Linq;
using Unity;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using GlobalAxis = DraviTec.CoreEngine.Infrastructure.GlobalAxis;
using TestAxis = DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis;

namespace DraviTec.CoreEngine.InstrumentConfiguration
{
    /// <summary>
    /// Checks of the hardware the calibration and service dialogs carry out: a tip pickup from a
    /// calibrated tip rack and the alignment of the home optos.
    /// </summary>
    public partial class InstrumentConfigurationManager
    {
        /// <summary>
        /// The offsets (steps) of the home opto the application accepts.
        /// </summary>
        private const int MinimalHomeOptoOffset = 3;

        private const int MaximalHomeOptoOffset = 5;

        private IRuntimeInventory RuntimeInventory
        {
            get { return _container.Resolve<IRuntimeInventory>(); }
        }

        public List<AdapterCombination> GetAdapterTroughCombinationsForQIAcubeHT(string socketName)
        {
            return InventoryManagement.GetAdapterTroughCombinationsForQIAcubeHT(socketName);
        }

        /// <summary>
        /// Picks up a clean tip from the tip rack on the socket of the worktable, at the position
        /// its calibration gives; the head then holds that tip.
        /// </summary>
        public bool TestTipPickup(string socketName, string tipRackId)
        {
            ObjectModel.Worktable.Tip tip = InventoryManagement.GetTipRackFromDB(tipRackId).Tip;
            WellIdentifier tipWell = RuntimeInventory.GetCleanTipPosition(tip.Capacity, socketName);
            Position2D position = InventoryManagement.GetPositionForWellIdentifier(tipWell);
            RobotControlManager.MoveToXYPosition(position.XPosition, position.YPosition, false);
            InventoryManagement.MakeTipUnavailableInInventory(tipWell);
            RobotState.CurrentTip = new Tip { TipId = tip.TipId, Capacity = tip.Capacity };
            RobotState.CurrentTipUsageCount = 0;
            return true;
        }

        /// <summary>
        /// Homes the axis and counts the steps it moves away from home until its home opto no
        /// longer sees it (at most the length of the axis); the axis is homed again.
        /// </summary>
        public int CheckHomeOptoAlignment(GlobalAxis globalAxis)
        {
            Axis axis = ToAxis(globalAxis);
            double oneStep = InventoryManagement.GetDistanceForSteps(1, axis);
            int maximalSteps = RobotControlManager.GetStepsForDistance(RobotState.RobotConstants.WorkTableSize[axis], axis);
            RobotControlManager.MoveToAxisHome(axis);
            int steps = 0;
            bool optical;
            bool machineState;
            while (steps < maximalSteps && RobotControlManager.IsAxisAtHome(globalAxis, out optical, out machineState) && optical)
            {
                RobotControlManager.MoveOnAxis(axis, oneStep, 0, true);
                steps++;
            }

            RobotControlManager.MoveToAxisHome(axis);
            return steps;
        }

        /// <summary>
        /// Checks the home opto of the X, Y, Z and P axes and reports the offset of each. An axis
        /// passes with an offset the application accepts; the Y axis is reported without verdict.
        /// </summary>
        public void CheckHomeOptoAlignment()
        {
            RobotState.IsStopTestRequested = false;
            HomeOptoAlignmentTestResult result = NewTestResult(new HomeOptoAlignmentTestResult());
            foreach (GlobalAxis globalAxis in new[] { GlobalAxis.XAxis, GlobalAxis.YAxis, GlobalAxis.ZAxis, GlobalAxis.PAxis })
            {
                if (!RobotState.CanExecuteTest())
                {
                    break;
                }

                int offset = CheckHomeOptoAlignment(globalAxis);
                bool passed = globalAxis == GlobalAxis.YAxis || (offset >= MinimalHomeOptoOffset && offset <= MaximalHomeOptoOffset);
                result.HomeOptoAlignmentAxisResult.Add(new HomeOptoAlignmentAxisResult { Axis = (TestAxis)(int)globalAxis, HomeOptoOffsetSteps = offset, TestResultStatus = passed ? TestResultStatus.Pass : TestResultStatus.Fail });
            }

            result.OverallResult = !RobotState.CanExecuteTest() ? TestResultStatus.Stopped
                : result.HomeOptoAlignmentAxisResult.All(r => r.TestResultStatus == TestResultStatus.Pass) ? TestResultStatus.Pass : TestResultStatus.Fail;
            MonitoringManager.ReportTestCompletedStatus(result);
        }

        /// <summary>
        /// The engine's axis for a global axis of the robot.
        /// </summary>
        private static Axis ToAxis(GlobalAxis globalAxis)
        {
            switch (globalAxis)
            {
                case GlobalAxis.XAxis:
                    return Axis.XAxis;
                case GlobalAxis.YAxis:
                    return Axis.YAxis;
                case GlobalAxis.ZAxis:
                    return Axis.ZAxis;
                case GlobalAxis.PAxis:
                    return Axis.PAxis;
                default:
                    throw new System.ArgumentOutOfRangeException("globalAxis");
            }
        }
    }
}
