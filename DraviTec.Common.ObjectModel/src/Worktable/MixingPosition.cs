using System;
using System.Linq;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// Represents the mixing position type.
    /// </summary>
    [Serializable,
    DataContract]
    public enum MixingPosition
    {
        /// <summary>
        /// Mixing position from top to bottom.
        /// </summary>
        [EnumMember]
        Bottom,

        /// <summary>
        /// Mixing position from bottom to top.
        /// </summary>
        [EnumMember]
        Top,

        /// <summary>
        /// Toggles between bottom and top position.
        /// </summary>
        [EnumMember]
        Toggle,

        /// <summary>
        /// Toggles between top and bottom position.
        /// </summary>
        [EnumMember]
        ReverseToggle
    }
}
