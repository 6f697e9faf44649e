using System;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;
using Segment = DraviTec.CoreEngine.ObjectModel.Worktable.Segment;

namespace DraviTec.CoreEngine.Infrastructure.GozintoGraph
{
    /// <summary>
    /// A worktable position as the planner fills it: where it is (the well identifier), in which
    /// segment, and the tube and liquid planned for it.
    /// </summary>
    [Serializable]
    public class PositionPlus : WellIdentifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PositionPlus"/> class. A new position has
        /// no liquid assigned.
        /// </summary>
        public PositionPlus()
        {
            this.AssignedLiquidId = string.Empty;
        }

        public Segment Segment { get; set; }

        public int AdapterPositionID { get; set; }

        public string TubeName { get; set; }

        public QGVolume TubeCapacity { get; set; }

        public QGVolume DeadVolume { get; set; }

        public QGVolume UsableVolume { get; set; }

        public QGVolume Volume { get; set; }

        public Liquid Liquid { get; set; }

        public string LiquidID { get; set; }

        public string LiquidName { get; set; }

        public string AssignedLiquidId { get; set; }

        public string GozintoNodeGuidId { get; set; }

        public bool IsProcessed { get; set; }

        public int GroupOrderIndex { get; set; }

        public int OrderIndexTelis { get; set; }

        public int NumberOfUniqTubeIDs { get; set; }
    }
}
