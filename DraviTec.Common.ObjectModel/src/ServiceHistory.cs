/*
 * Records one acknowledged service as a plain data contract, with each property serialized under
 * its own member name. Its auto-properties call no change notification, so a change made after
 * binding raises no event from these setters.
 */
namespace DraviTec.Common.ObjectModel
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.Calibration;

    /// <summary>
    /// One service of the instrument as it was acknowledged.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ServiceHistory : ObjectModelBase
    {
        [DataMember(Name = "Task")]
        public string Task { get; set; }

        [DataMember(Name = "UserID")]
        public string UserID { get; set; }

        /// <summary>
        /// Nullable, so a service not yet acknowledged can be sent with no date instead of a
        /// default DateTime.
        /// </summary>
        [DataMember(Name = "AcknowledgeDate")]
        public DateTime? AcknowledgeDate { get; set; }

        [DataMember(Name = "ScheduledDueDate")]
        public DateTime? ScheduledDueDate { get; set; }

        [DataMember(Name = "IsCompleted")]
        public bool IsCompleted { get; set; }

        [DataMember(Name = "OperationsSinceLastService")]
        public int OperationsSinceLastService { get; set; }

        [DataMember(Name = "Comment")]
        public string Comment { get; set; }

        [DataMember(Name = "InstrumentSerialNumber")]
        public InstrumentSerialNumber InstrumentSerialNumber { get; set; }
    }
}
