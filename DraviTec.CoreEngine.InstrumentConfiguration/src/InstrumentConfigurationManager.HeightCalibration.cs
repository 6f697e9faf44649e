using System.Collections.Generic;
using System.Linq;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using Segment = DraviTec.CoreEngine.ObjectModel.Worktable.Segment;

namespace DraviTec.CoreEngine.InstrumentConfiguration
{
    /// <summary>
    /// Where the height of a labware is calibrated, by hand or by probing: a plate at the
    /// position its XY calibration is done at; a tube at the first position of the adapter's
    /// segment that takes it (the segment its height calibration belongs to).
    /// </summary>
    public partial class InstrumentConfigurationManager
    {
        /// <summary>
        /// The position (on the labware) the height of the plate, or of the tube in the adapter, is
        /// calibrated at by hand.
        /// </summary>
        public List<Position> GetManualZCalibrationPosition(string plateId, string adapterId, string tubeId)
        {
            List<Position> positions = new List<Position>();
            if (!string.IsNullOrEmpty(plateId))
            {
                ObjectModel.Worktable.PlatePosition platePosition = InventoryManagement.GetPlateFromDB(plateId).XYCalibrationPositionId;
                if (platePosition != null)
                {
                    positions.Add(new Position { Label = platePosition.Label, PosX = platePosition.PosX, PosY = platePosition.PosY });
                }

                return positions;
            }

            Segment segment = GetZCalibrationSegment(adapterId, tubeId);
            if (segment != null)
            {
                ObjectModel.Worktable.AdapterPosition adapterPosition = segment.AdapterPositionList[0];
                positions.Add(new Position { Label = adapterPosition.Label, PosX = adapterPosition.PosX, PosY = adapterPosition.PosY });
            }

            return positions;
        }

        public List<WellIdentifier> GetPlateCalibrationPositions(string plateId, string socketId, string adapterId)
        {
            return GetZCalibrationWells(socketId, plateId, adapterId, null);
        }

        public List<WellIdentifier> GetAdapterCalibrationPositions(string socketId, string adapterId, string tubeId)
        {
            return GetZCalibrationWells(socketId, null, adapterId, tubeId);
        }

        /// <summary>
        /// Moves the head over the position the height of the labware on the socket is calibrated
        /// at, for the user to lower it by hand.
        /// </summary>
        public void MoveToSocketForZCalibration(string socketName, string tubeId, string plateId, string adapterId)
        {
            WellIdentifier well = GetZCalibrationWells(socketName, plateId, adapterId, tubeId).FirstOrDefault();
            if (well == null)
            {
                throw new NoPositionAssignedException();
            }

            Position2D position = InventoryManagement.GetPositionForWellIdentifier(well);
            RobotControlManager.MoveToXYPosition(position.XPosition, position.YPosition, false);
        }

        public double CalibratePlateHeight(string plateId, string socketId, string adapterId, string accessoryId, out bool optimalHeightCalibrationDone)
        {
            return CalibrateHeight(socketId, plateId, adapterId, null, out optimalHeightCalibrationDone);
        }

        public double CalibrateAdapterHeight(string adapterId, string tubeId, string socketId, string accessoryId, out bool optimalHeightCalibrationDone)
        {
            return CalibrateHeight(socketId, null, adapterId, tubeId, out optimalHeightCalibrationDone);
        }

        /// <summary>
        /// Probes the bottom of the labware at its Z calibration position, searching from the far
        /// end of the Z axis, and gives its height (the Z distance of the bottom from home).
        /// Whether the calibration is the optimal one the labware's container says.
        /// </summary>
        private double CalibrateHeight(string socketName, string plateId, string adapterId, string tubeId, out bool optimalHeightCalibrationDone)
        {
            MoveToSocketForZCalibration(socketName, tubeId, plateId, adapterId);
            WellIdentifier well = GetZCalibrationWells(socketName, plateId, adapterId, tubeId).First();
            optimalHeightCalibrationDone = InventoryManagement.GetLiquidContainerSpec(well).AllowOptimalHeightCalibration;
            double bottomSteps = RobotControlManager.DoDetectBottomWithProbeDistance(RobotState.RobotConstants.WorkTableSize[Axis.ZAxis]);
            return InventoryManagement.GetDistanceForSteps((int)bottomSteps, Axis.ZAxis);
        }

        private List<WellIdentifier> GetZCalibrationWells(string socketName, string plateId, string adapterId, string tubeId)
        {
            List<WellIdentifier> wells = new List<WellIdentifier>();
            if (!string.IsNullOrEmpty(plateId))
            {
                ObjectModel.Worktable.PlatePosition position = InventoryManagement.GetPlateFromDB(plateId).XYCalibrationPositionId;
                if (position != null)
                {
                    wells.Add(new WellIdentifier { SocketName = socketName, PlateId = plateId, AdapterId = adapterId, PositionLabel = position.Label });
                }

                return wells;
            }

            Segment segment = GetZCalibrationSegment(adapterId, tubeId);
            if (segment != null)
            {
                wells.Add(new WellIdentifier { SocketName = socketName, AdapterId = adapterId, TubeId = tubeId, SegmentId = segment.Index, PositionLabel = segment.AdapterPositionList[0].Label });
            }

            return wells;
        }

        /// <summary>
        /// The adapter's segment that takes the tube, when it has positions.
        /// </summary>
        private Segment GetZCalibrationSegment(string adapterId, string tubeId)
        {
            return InventoryManagement.GetAdapterFromDB(adapterId).SegmentList
                .FirstOrDefault(s => s.AdapterPositionList.Count > 0 && s.SegmentTubeMappingList.Any(m => m.Tube.TubeId == tubeId));
        }
    }
}
