using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// Marked IsReference so shared edges and groups keep their identity across serialization
    /// instead of being duplicated.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "Required")]
    public class MultiDispenseGroup
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MultiDispenseGroup()
        {
            // Starts with an empty list so callers can add edges without a null check;
            // deserialization can still replace it through the protected setter.
            this.GozintographEdges = new List<GozintographEdge>();
        }
        /// <summary>
        /// Gets the gozintograph edges.
        /// </summary>
        /// <value>The gozintograph edges.</value>
        [DataMember(Name = "GozintographEdges")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "PP: WCF needs list properties setter accessible.")]
        public List<GozintographEdge> GozintographEdges { get; protected set; }

        /// <summary>
        /// Serialized as UseWellHopping; defaults to false when absent from the payload.
        /// </summary>
        private bool useWellHopping;
        /// <summary>
        /// Gets or sets a value indicating whether [use well hopping].
        /// </summary>
        /// <value><c>true</c> if [use well hopping]; otherwise, <c>false</c>.</value>
        [DataMember(Name = "UseWellHopping")]
        public bool UseWellHopping { get => useWellHopping; set => useWellHopping = value; }
    }
}
