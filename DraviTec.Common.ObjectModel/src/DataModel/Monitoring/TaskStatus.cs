using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.DataModel.Monitoring
{
    /// <summary>
    /// Represents task status.
    /// </summary>
    [DataContract]
    public enum TaskStatus
    {
        /// <summary>
        /// Task has not yet been started.
        /// </summary>
        [EnumMember]
        NotStarted,

        /// <summary>
        /// Task has been started but not yet completed successfully.
        /// </summary>
        [EnumMember]
        InProgress,

        /// <summary>
        /// Task has been completed sucessfully.
        /// </summary>
        [EnumMember]
        Completed,

        [EnumMember]
        Running,

        [EnumMember]
        Cycle,

        [EnumMember]
        Active,

        [EnumMember]
        Pending,

        [EnumMember]
        Started,

        [EnumMember]
        Success
    }
}
