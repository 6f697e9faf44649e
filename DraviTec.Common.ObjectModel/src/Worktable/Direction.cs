using System;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// Represents the type of behavior to use when move the pipettor head.
    /// </summary>
    [Serializable,
    DataContract]
    public enum Direction
    {
        /// <summary>
        /// Pipettor head moves left.
        /// </summary>
        [EnumMember]
        Left = 0,

        /// <summary>
        /// Pipettor head moves right.
        /// </summary>
        [EnumMember]
        Right = 1
    }
}
