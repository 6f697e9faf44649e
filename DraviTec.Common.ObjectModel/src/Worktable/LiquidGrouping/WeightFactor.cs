using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.Worktable.LiquidGrouping
{
    /// <summary>
    /// Represents the weight factor for a liquid grouping conditions
    /// </summary>
    [DataContract]
    public enum WeightFactor
    {
        /// <summary>
        /// Liquid grouping conditions must be met
        /// </summary>
        [EnumMember]
        Mandatory,

        /// <summary>
        /// Liquid grouping conditions doesnt need to be met
        /// </summary>
        [EnumMember]
        Optional,

        [EnumMember]
        ConstraintIsMandatory,

        [EnumMember]
        ConstraintIsOptional,

        [EnumMember]
        None
    }
}
