/*
 * Carries the state of one instrument service task, both for binding and for the data contract.
 * Each property stores its value in a private field and then calls OnPropertyChanged with the
 * property's own name, so a handler that reads the property sees the new value. The names passed
 * must match the property names exactly, or the event names a property that does not exist and
 * bound views are not refreshed. The setters raise the event even when the value is unchanged.
 */
namespace DraviTec.Common.ObjectModel
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.Calibration;

    /// <summary>
    /// The state of one service task of the instrument: when it is due, when it was last done and
    /// by whom.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ServiceTaskInfo : ObjectModelBase
    {
        private string task;

        [DataMember(Name = "Task")]
        public string Task
        {
            get { return this.task; }
            set
            {
                this.task = value;
                // Notifying after the assignment is what lets a handler read the new Task;
                // reversing these two lines would show it the old value.
                this.OnPropertyChanged("Task");
            }
        }

        private ServiceTask serviceTask;

        [DataMember(Name = "ServiceTask")]
        public ServiceTask ServiceTask
        {
            get { return this.serviceTask; }
            set
            {
                this.serviceTask = value;
                this.OnPropertyChanged("ServiceTask");
            }
        }

        private TaskState serviceTaskStatus;

        /// <summary>
        /// The typed state; Status below keeps a text form beside it, and neither setter updates
        /// the other, so the two can disagree if only one is set.
        /// </summary>
        [DataMember(Name = "ServiceTaskStatus")]
        public TaskState ServiceTaskStatus
        {
            get { return this.serviceTaskStatus; }
            set
            {
                this.serviceTaskStatus = value;
                this.OnPropertyChanged("ServiceTaskStatus");
            }
        }

        private string status;

        [DataMember(Name = "Status")]
        public string Status
        {
            get { return this.status; }
            set
            {
                this.status = value;
                this.OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// Nullable, so a task without a due date is stored and sent with none.
        /// </summary>
        private DateTime? scheduledDueDate;

        [DataMember(Name = "ScheduledDueDate")]
        public DateTime? ScheduledDueDate
        {
            get { return this.scheduledDueDate; }
            set
            {
                this.scheduledDueDate = value;
                this.OnPropertyChanged("ScheduledDueDate");
            }
        }

        private DateTime? acknowledgeDate;

        [DataMember(Name = "AcknowledgeDate")]
        public DateTime? AcknowledgeDate
        {
            get { return this.acknowledgeDate; }
            set
            {
                this.acknowledgeDate = value;
                this.OnPropertyChanged("AcknowledgeDate");
            }
        }

        private string acknowledgeBy;

        /// <summary>
        /// Kept apart from UserId below; neither setter copies to the other.
        /// </summary>
        [DataMember(Name = "AcknowledgeBy")]
        public string AcknowledgeBy
        {
            get { return this.acknowledgeBy; }
            set
            {
                this.acknowledgeBy = value;
                this.OnPropertyChanged("AcknowledgeBy");
            }
        }

        private string userId;

        /// <summary>
        /// The member name "UserId" differs in case from "UserID" in ServiceHistory, and data
        /// contract names are case sensitive, so the two do not map onto each other.
        /// </summary>
        [DataMember(Name = "UserId")]
        public string UserId
        {
            get { return this.userId; }
            set
            {
                this.userId = value;
                this.OnPropertyChanged("UserId");
            }
        }

        private bool isCompletedSuccessfully;

        [DataMember(Name = "IsCompletedSuccessfully")]
        public bool IsCompletedSuccessfully
        {
            get { return this.isCompletedSuccessfully; }
            set
            {
                this.isCompletedSuccessfully = value;
                this.OnPropertyChanged("IsCompletedSuccessfully");
            }
        }

        private int operationsBetweenService;

        [DataMember(Name = "OperationsBetweenService")]
        public int OperationsBetweenService
        {
            get { return this.operationsBetweenService; }
            set
            {
                this.operationsBetweenService = value;
                this.OnPropertyChanged("OperationsBetweenService");
            }
        }

        /// <summary>
        /// No check ties this count to OperationsBetweenService; a count above the interval, or a
        /// negative one, is stored as given.
        /// </summary>
        private int operationsSinceLastService;

        [DataMember(Name = "OperationsSinceLastService")]
        public int OperationsSinceLastService
        {
            get { return this.operationsSinceLastService; }
            set
            {
                this.operationsSinceLastService = value;
                this.OnPropertyChanged("OperationsSinceLastService");
            }
        }

        private string periodBetweenService;

        /// <summary>
        /// The period is plain text rather than a TimeSpan, so it is stored and sent exactly as
        /// set, with no parsing here.
        /// </summary>
        [DataMember(Name = "PeriodBetweenService")]
        public string PeriodBetweenService
        {
            get { return this.periodBetweenService; }
            set
            {
                this.periodBetweenService = value;
                this.OnPropertyChanged("PeriodBetweenService");
            }
        }

        private string comment;

        [DataMember(Name = "Comment")]
        public string Comment
        {
            get { return this.comment; }
            set
            {
                this.comment = value;
                this.OnPropertyChanged("Comment");
            }
        }

        private InstrumentSerialNumber instrumentSerialNumber;

        [DataMember(Name = "InstrumentSerialNumber")]
        public InstrumentSerialNumber InstrumentSerialNumber
        {
            get { return this.instrumentSerialNumber; }
            set
            {
                this.instrumentSerialNumber = value;
                this.OnPropertyChanged("InstrumentSerialNumber");
            }
        }
    }
}
