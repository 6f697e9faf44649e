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
        InProgress_Unclear = 5,

        [System.Runtime.Serialization.EnumMember]
        Final_Unclear,

        [System.Runtime.Serialization.EnumMember]
        Final_Invalid,

        [System.Runtime.Serialization.EnumMember]
        Final_Valid,

        [System.Runtime.Serialization.EnumMember]
        Input,

        [System.Runtime.Serialization.EnumMember]
        InvalidData,

        [System.Runtime.Serialization.EnumMember]
        Spilt,

        [System.Runtime.Serialization.EnumMember]
        InCarriage,

        [System.Runtime.Serialization.EnumMember]
        Returned,

        [System.Runtime.Serialization.EnumMember]
        BIOSAMPLE_LYSED,

        [System.Runtime.Serialization.EnumMember]
        BIOSAMPLE,

        [System.Runtime.Serialization.EnumMember]
        CARRIER,

        [System.Runtime.Serialization.EnumMember]
        None,

        [System.Runtime.Serialization.EnumMember]
        PostRunSuccess,

        [System.Runtime.Serialization.EnumMember]
        PostRunFailed,

        [System.Runtime.Serialization.EnumMember]
        Unknown,

        [System.Runtime.Serialization.EnumMember]
        OK,

        [System.Runtime.Serialization.EnumMember]
        Error,

        [System.Runtime.Serialization.EnumMember]
        InProcessing
    }
}
