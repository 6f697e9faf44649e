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

        /// <summary>
        /// Gets what the tube of the position gives: its capacity less its dead volume.
        /// </summary>
        public QGVolume UsableVolume
        {
            get { return this.TubeCapacity - this.DeadVolume; }
        }

        public QGVolume Volume { get; set; }

        public Liquid Liquid { get; set; }

        public string LiquidID { get; set; }

        public string LiquidName { get; set; }

        /// <summary>
        /// Gets or sets the liquid planned for the position, the same as <see cref="LiquidID"/>;
        /// empty while the position is free.
        /// </summary>
        public string AssignedLiquidId
        {
            get { return this.LiquidID ?? string.Empty; }
            set { this.LiquidID = value; }
        }

        public string GozintoNodeGuidId { get; set; }

        public bool IsProcessed { get; set; }

        public int GroupOrderIndex { get; set; }

        public int OrderIndexTelis { get; set; }

        public int NumberOfUniqTubeIDs { get; set; }
    }
}
