using System;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel;
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring
{
    /// <summary>
    /// Represents different types of messages
    /// </summary>
    [DataContract]
    public enum MessageClass
    {
        /// <summary>
        /// Represents information message
        /// </summary>
        [EnumMember]
        Information,
        /// <summary>
        /// Represents a exception
        /// </summary>
        [EnumMember]
        Exception,
        /// <summary>
        /// Represents warning message
        /// </summary>
        [EnumMember]
        Warning,
        /// <summary>
        /// Represents error message
        /// </summary>
        [EnumMember]
        Error,
        /// <summary>
        /// Represents task progress message
        /// </summary>
        [EnumMember]
        TaskProgress,
        /// <summary>
        /// Represents instrument status message
        /// </summary>
        [EnumMember]
        InstrumentStatus,
        /// <summary>
        /// Represents lid status changed message
        /// </summary>
        [EnumMember]
        LidStatus,
        /// <summary>
        /// Represents test progress message
        /// </summary>
        [EnumMember]
        TestProgress,
        /// <summary>
        /// Represents instrument control data not found
        /// </summary>
        [EnumMember]
        DataNotFound,

        /// <summary>
        ///  Represents status of troubleshooting
        /// </summary>
        [EnumMember]
        TroubleshootingStatus
        
        
    }
}
