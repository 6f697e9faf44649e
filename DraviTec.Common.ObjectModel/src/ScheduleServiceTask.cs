/*
 * Holds one scheduled service task as a data contract: a task text, a linked ServiceTask, a
 * TaskState, optional due and last-service dates, and a status text. Each setter stores the value
 * and calls OnPropertyChanged with the property's name only when the new value differs. Listeners
 * therefore hear about real changes, and assigning the same value again raises nothing.
 */
namespace DraviTec.Common.ObjectModel
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    [DataContract]
    [Serializable]
    public class ScheduleServiceTask : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// Null means no date is set. The setters use lifted DateTime? equality, so null to null is
        /// no change, while null to a date counts as one.
        /// </summary>
        private DateTime? dueDate;
        private DateTime? lastService;
        private string status;
        private TaskState taskState;
        private string task;
        private ServiceTask serviceTask;

        #endregion

        #region Properties

        [DataMember(Name = "Task")]
        public string Task
        {
            get
            {
                return this.task;
            }

            set
            {
                // String != compares contents, not references, so assigning an equal string built
                // elsewhere raises no event.
                if (this.task != value) 
                {
                    this.task = value;
                    // The notification carries this literal, so it must be kept in step with the
                    // property name if the property is renamed.
                    this.OnPropertyChanged("Task");
                }
            }
        }

        [DataMember(Name = "ServiceTask")]
        public ServiceTask ServiceTask
        {
            get
            {
                return this.serviceTask;
            }

            set
            {
                if (this.serviceTask != value)
                {
                    this.serviceTask = value;
                    this.OnPropertyChanged("ServiceTask");
                }
            }
        }

        [DataMember(Name = "TaskState")]
        public TaskState TaskState
        {
            get
            {
                return this.taskState;
            }

            set
            {
                if (value != this.taskState) 
                {
                    // The field is written before notifying, so a handler that reads TaskState
                    // already gets the new value.
                    this.taskState = value;
                    this.OnPropertyChanged("TaskState");
                }
            }
        }

        [DataMember(Name = "DueDate")]
        public DateTime? DueDate
        {
            get
            {
                return this.dueDate;
            }

            set
            {
                if (this.dueDate != value) 
                {
                    this.dueDate = value;
                    this.OnPropertyChanged("DueDate");
                }
            }
        }

        [DataMember(Name = "LastService")]
        public DateTime? LastService
        {
            get
            {
                return this.lastService;
            }

            set
            {
                if (this.lastService != value)
                {
                    this.lastService = value;
                    this.OnPropertyChanged("LastService");
                }
            }
        }

        [DataMember(Name = "Status")]
        public string Status
        {
            get
            {
                return this.status;
            }

            set
            {
                if (this.status != value) 
                {
                    this.status = value;
                    this.OnPropertyChanged("Status");
                }
            }
        }
        #endregion
    }
}
