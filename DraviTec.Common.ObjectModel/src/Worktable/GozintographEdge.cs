/*
 * Describes one transfer of the gozintograph as data. Source and destination nodes are data
 * members, so each edge carries its nodes across the service boundary.
 */
namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// A transfer of a volume from the source node's liquid into the destination node's liquid.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GozintographEdge : ObjectModelBase
    {
        /// <summary>
        /// The graph matches an edge by this index together with the liquids of both nodes, so two
        /// transfers between the same liquids are told apart only by their indexes.
        /// </summary>
        [DataMember(Name = "Index")]
        public int Index { get; set; }

        [DataMember(Name = "SourceNode")]
        public GozintographNode SourceNode { get; set; }

        [DataMember(Name = "DestinationNode")]
        public GozintographNode DestinationNode { get; set; }

        [DataMember(Name = "Volume")]
        public QGVolume Volume { get; set; }

        [DataMember(Name = "TargetVolume")]
        public QGVolume TargetVolume { get; set; }

        [DataMember(Name = "PipettingParameters")]
        public PipettingParameters PipettingParameters { get; set; }
    }
}
