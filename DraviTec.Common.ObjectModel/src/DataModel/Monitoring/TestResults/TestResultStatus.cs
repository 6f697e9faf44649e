using System;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    /// <summary>
    /// Represents an overall test result status.
    /// </summary>
    [Serializable, DataContract]
    public enum TestResultStatus
    {
        /// <summary>
        /// The test has failed.
        /// </summary>
        [EnumMember]
        Failed,

        /// <summary>
        /// The test has passed.
        /// </summary>
        [EnumMember]
        Passed,

        /// <summary>
        /// The test has been stopped
        /// </summary>
        [EnumMember]
        Stopped,

        [EnumMember]
        Pass,

        [EnumMember]
        Fail,

        [EnumMember]
        Error
    }
}
