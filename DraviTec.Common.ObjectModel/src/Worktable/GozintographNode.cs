namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// A liquid in the gozintograph with the transfers into and out of it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GozintographNode : ObjectModelBase
    {
        private List<GozintographEdge> inboundEdges;
        private List<GozintographEdge> outboundEdges;

        [DataMember(Name = "Liquid")]
        public Liquid Liquid { get; set; }

        /// <summary>
        /// Volume needed on top of what the outbound transfers take.
        /// </summary>
        [DataMember(Name = "ExtraVolume")]
        public QGVolume ExtraVolume { get; set; }

        /// <summary>
        /// The edges leading into the node. Not a DataMember: an edge carries its nodes, so the
        /// edge lists stay on the side that built the graph and the data has no cycles.
        /// </summary>
        public List<GozintographEdge> InboundEdges
        {
            get { return inboundEdges ?? (inboundEdges = new List<GozintographEdge>()); }
        }

        /// <summary>
        /// The edges leading out of the node; not a DataMember, like <see cref="InboundEdges"/>.
        /// </summary>
        public List<GozintographEdge> OutboundEdges
        {
            get { return outboundEdges ?? (outboundEdges = new List<GozintographEdge>()); }
        }

        /// <summary>
        /// A node with no transfer out of it: a final destination (an assay point), the top of
        /// what goes into it.
        /// </summary>
        public bool IsTopLevelNode()
        {
            return OutboundEdges.Count == 0;
        }

        /// <summary>
        /// A node with no transfer into it: a liquid provided, where planning starts.
        /// </summary>
        public bool IsLeaf()
        {
            return InboundEdges.Count == 0;
        }
    }
}
