using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.Worktable.LiquidGrouping
{
    /// <summary>
    /// Represents the constraint type for a liquid grouping conditions
    /// </summary>
    [DataContract]
    public enum ConstraintType
    {
        /// <summary>
        /// All input tubes should be on the same adapter 
        /// </summary>
        [EnumMember]
        OnSameAdapter,

        /// <summary>
        /// All input tubes should be in the same segment
        /// </summary>
        [EnumMember]
        OnSameSegment,

        /// <summary>
        /// Liquid grouping conditions should be met with users order
        /// </summary>
        [EnumMember]
        WithUserOrder,

        /// <summary>
        /// All the tubes should be of the same type
        /// </summary>
        [EnumMember]
        WithSameTubeType,

        [EnumMember]
        SameAdapter,

        [EnumMember]
        SameSegment,

        [EnumMember]
        UserOrder,

        [EnumMember]
        SameBlock,

        [EnumMember]
        SameAdapterAndSameBlock
    }
}
