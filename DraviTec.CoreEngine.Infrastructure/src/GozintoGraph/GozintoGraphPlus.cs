using System;
using System.Collections.Generic;

namespace DraviTec.CoreEngine.Infrastructure.GozintoGraph
{
    /// <summary>
    /// The gozinto graph of a run as the worktable planner works on it: one entry per top-level
    /// node. Serializable, because the planner clones it with the BinaryFormatter for every adapter
    /// combination it tries.
    /// </summary>
    [Serializable]
    public class GozintoGraphPlus
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GozintoGraphPlus"/> class with no nodes.
        /// </summary>
        public GozintoGraphPlus()
        {
            this.GozintoGraphNodePlusList = new List<GozintoGraphNodePlus>();
        }

        /// <summary>
        /// Gets or sets the nodes of the graph.
        /// </summary>
        public List<GozintoGraphNodePlus> GozintoGraphNodePlusList { get; set; }
    }
}
