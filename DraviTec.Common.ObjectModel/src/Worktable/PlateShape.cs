using System;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// Represents the shape of a plate.
    /// </summary>
    [Serializable,
    DataContract]
    public enum PlateShape
    {
        /// <summary>
        /// Rectangular shape (e.g. 96 well format)
        /// </summary>
        [EnumMember]
        Rectangular,

        /// <summary>
        /// Circular shape (e.g. AB0900 format)
        /// </summary>
        [EnumMember]
        Circular,
        
        /// <summary>
        /// Custom shape
        /// </summary>
        [EnumMember]
        Custom,

        /// <summary>
        /// A rack of Eppendorf tubes
        /// </summary>
        [EnumMember]
        EppendorfTube
    }
}
