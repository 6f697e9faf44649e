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
        /// The nodes that no edge leads into, in the order of the node list.
        /// </summary>
        public List<GozintographNode> OrderedTopLevelNodes
        {
            get { return Nodes.Where(n => n.IsTopLevelNode()).ToList(); }
        }
    }
}
