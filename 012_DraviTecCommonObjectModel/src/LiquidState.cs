using System;


namespace DraviTec.Common.ObjectModel
{
    /// <summary>
    /// Classifies liquid state types.
    /// </summary>
    [Serializable,
    System.Runtime.Serialization.DataContract]
    public enum LiquidState
    {
        /// <summary>
        /// Liquid is not empty (at least one pixel has stronger grayscale intensity than threshold).
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Valid = 0,

        /// <summary>
        /// Liquid is invalid (all pixels have weaker grayscale values than threshold).
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Invalid = 1,

        /// <summary>
        /// Liquid imaging was not started, or state cannot be determined.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Unclear = 2,

        /// <summary>
        /// Liquid imaging has not still ended.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        InProgress_Valid = 3,

        /// <summary>
        /// Liquid imaging has not still ended.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        InProgress_Invalid = 4,

        /// <summary>
        /// Liquid imaging has not still ended.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        InProgress_Unclear = 5
    }
}
