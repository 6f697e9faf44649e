namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// The graph of the liquids of a run: each node is a liquid, each edge a transfer of a volume
    /// from a source liquid into a destination liquid.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Gozintograph : ObjectModelBase
    {
        public Gozintograph()
        {
            Nodes = new List<GozintographNode>();
            Edges = new List<GozintographEdge>();
        }

        [DataMember(Name = "Nodes")]
        public List<GozintographNode> Nodes { get; private set; }

        [DataMember(Name = "Edges")]
        public List<GozintographEdge> Edges { get; private set; }

        /// <summary>
        /// The nodes of the graph's own node list, in its order: the run planning makes one
        /// planning node of each and tells the liquids provided (<see cref="GozintographNode.IsLeaf"/>)
        /// from the final destinations (<see cref="GozintographNode.IsTopLevelNode"/>) itself.
        /// </summary>
        public List<GozintographNode> OrderedTopLevelNodes
        {
            get { return Nodes.ToList(); }
        }
    }
}
