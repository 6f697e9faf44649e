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

        /// <summary>
        /// The graph's edge between the liquids of the edge, with its index; the edge itself when
        /// the graph has none.
        /// </summary>
        internal GozintographEdge FindEdge(GozintographEdge edge)
        {
            return Edges.FirstOrDefault(e => e.Index == edge.Index && IsSameLiquid(e.SourceNode, edge.SourceNode) && IsSameLiquid(e.DestinationNode, edge.DestinationNode)) ?? edge;
        }

        /// <summary>
        /// The edge lists of the nodes are no data members, so after the graph has crossed the
        /// service boundary each edge holds copies of its nodes: the edges are put back onto the
        /// graph's nodes of the same liquids.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            foreach (GozintographEdge edge in Edges)
            {
                edge.SourceNode = Nodes.FirstOrDefault(n => IsSameLiquid(n, edge.SourceNode)) ?? edge.SourceNode;
                edge.DestinationNode = Nodes.FirstOrDefault(n => IsSameLiquid(n, edge.DestinationNode)) ?? edge.DestinationNode;
                if (!edge.SourceNode.OutboundEdges.Contains(edge))
                {
                    edge.SourceNode.OutboundEdges.Add(edge);
                }

                if (!edge.DestinationNode.InboundEdges.Contains(edge))
                {
                    edge.DestinationNode.InboundEdges.Add(edge);
                }
            }
        }

        private static bool IsSameLiquid(GozintographNode node, GozintographNode other)
        {
            return node != null && other != null && node.Liquid != null && other.Liquid != null && node.Liquid.LiquidID == other.Liquid.LiquidID;
        }
    }
}
