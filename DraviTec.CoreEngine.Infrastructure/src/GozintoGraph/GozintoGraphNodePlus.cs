using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreEngine.Infrastructure.GozintoGraph
{
    /// <summary>
    /// One node of the gozinto graph together with what the planner has assigned to it so far.
    /// </summary>
    [Serializable]
    public class GozintoGraphNodePlus
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GozintoGraphNodePlus"/> class with no
        /// positions assigned.
        /// </summary>
        public GozintoGraphNodePlus()
        {
            this.PositionPlusList = new List<PositionPlus>();
        }

        /// <summary>
        /// Gets or sets the node of the run's gozinto graph.
        /// </summary>
        public GozintographNode Node { get; set; }

        /// <summary>
        /// Gets or sets the volume of the node's liquid that still needs a place on the worktable.
        /// </summary>
        public QGVolume RemainingVolumeToBeAssigned { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the liquid has its place on the worktable.
        /// </summary>
        public bool IsAssigned { get; set; }

        /// <summary>
        /// Gets or sets the tube type preferred for the node's liquid.
        /// </summary>
        public string TubeId { get; set; }

        /// <summary>
        /// Gets or sets the positions the liquid has been placed in.
        /// </summary>
        public List<PositionPlus> PositionPlusList { get; set; }
    }
}
