namespace DraviTec.Common.ObjectModel.DataModel.Monitoring
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A task of a run as the run screen shows it, with its estimated remaining time in seconds.
    /// </summary>
    [Serializable]
    [DataContract]
    public partial class Task : ObjectModelBase
    {
        public Task()
        {
            CommandIdList = new Dictionary<int, double>();
            Descriptions = new List<string>();
        }

        [DataMember(Name = "TaskId")]
        public int TaskId { get; set; }

        /// <summary>
        /// Name of the message key of the task.
        /// </summary>
        [DataMember(Name = "TaskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "DisplayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "Code")]
        public string Code { get; set; }

        [DataMember(Name = "TaskStatus")]
        public TaskStatus TaskStatus { get; set; }

        [DataMember(Name = "RemainingTime")]
        public double RemainingTime { get; set; }

        [DataMember(Name = "Progress")]
        public double Progress { get; set; }

        [DataMember(Name = "StartTime")]
        public string StartTime { get; set; }

        [DataMember(Name = "ShouldDisplayStartTime")]
        public bool ShouldDisplayStartTime { get; set; }

        [DataMember(Name = "ShouldDisplayStartTimeAfterPrevious")]
        public bool ShouldDisplayStartTimeAfterPrevious { get; set; }

        /// <summary>
        /// The estimated time of each command of the task, by command id.
        /// </summary>
        [DataMember(Name = "CommandIdList")]
        public Dictionary<int, double> CommandIdList { get; private set; }

        /// <summary>
        /// The resource keys of the texts that describe the task.
        /// </summary>
        [DataMember(Name = "Descriptions")]
        public List<string> Descriptions { get; private set; }

        public void AddDescription(string description)
        {
            Descriptions.Add(description);
        }

        public Task DeepClone()
        {
            return (Task)Clone();
        }
    }
}
