namespace DraviTec.Common.ObjectModel.DataModel.Monitoring
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The names the run page reads a task under.
    /// </summary>
    public partial class Task
    {
        /// <summary>
        /// Gets or sets the command name of the task (its task name).
        /// </summary>
        public string CommandName
        {
            get { return this.TaskName; }
            set { this.TaskName = value; }
        }

        /// <summary>
        /// Gets the name of the task (its task name).
        /// </summary>
        public string Name
        {
            get { return this.TaskName; }
        }

        /// <summary>
        /// Gets whether the task is completed.
        /// </summary>
        public bool IsCompleted
        {
            get { return this.TaskStatus == TaskStatus.Completed; }
        }

        /// <summary>
        /// Gets or sets whether the task has been added to the run.
        /// </summary>
        [DataMember(Name = "IsAdded")]
        public bool IsAdded { get; set; }

        /// <summary>
        /// Gets the estimated time of the task the run page shows, in seconds (its remaining time).
        /// </summary>
        public double EstimatedTimeToBeDisplayed
        {
            get { return this.RemainingTime; }
        }
    }
}
