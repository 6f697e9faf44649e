using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.Worktable.LiquidGrouping
{
    /// <summary>
    /// Classifies liquid groupping types
    /// </summary>
    [DataContract]
    public enum LiquidGroupType
    {
        /// <summary>
        /// Standard group of liquid tubes
        /// </summary>
        [EnumMember]
        Standards,
        /// <summary>
        /// Primer/Probes group of liquid tubes
        /// </summary>
        [EnumMember]
        PrimerProbes,

        /// <summary>
        /// Mixes group of liquid tubes
        /// </summary>
        [EnumMember]
        Mixes,

        /// <summary>
        /// Other type of liquid tubes
        /// </summary>
        [EnumMember]
        Others
    }
}
