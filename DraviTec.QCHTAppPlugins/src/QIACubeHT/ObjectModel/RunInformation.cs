namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    using System;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// The information of a run of the experiment: who ran it on which instrument, when, with
    /// which result, and its tasks.
    /// </summary>
    [Serializable]
    public class RunInformation : ObjectModelBase
    {
        /// <summary>
        /// The comment of the user.
        /// </summary>
        private string comment;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunInformation"/> class.
        /// </summary>
        public RunInformation()
        {
            this.TaskList = new RalsatraObservableList<TaskTO>();
        }

        /// <summary>
        /// Gets or sets the comment of the user.
        /// </summary>
        public string Comment
        {
            get
            {
                return this.comment;
            }

            set
            {
                if (this.comment != value)
                {
                    this.comment = value;
                    this.OnPropertyChanged("Comment");
                }
            }
        }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the first name of the user.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name of the user.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the serial number of the instrument.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the pipettor head id of the instrument.
        /// </summary>
        public string PipettorHeadId { get; set; }

        /// <summary>
        /// Gets or sets the start time of the run.
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Gets or sets the completion time of the run.
        /// </summary>
        public DateTime? CompletionTime { get; set; }

        /// <summary>
        /// Gets or sets the status of the run.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the overall progress of the run.
        /// </summary>
        public int OverallProgressValue { get; set; }

        /// <summary>
        /// Gets or sets the tasks of the run.
        /// </summary>
        public RalsatraObservableList<TaskTO> TaskList { get; set; }

        /// <summary>
        /// Deep copy of the run information.
        /// </summary>
        /// <returns>The copy.</returns>
        public RunInformation DeepClone()
        {
            return (RunInformation)base.Clone();
        }

        /// <summary>
        /// Deep copy of the run information as the given type.
        /// </summary>
        /// <typeparam name="T">The type of the copy.</typeparam>
        /// <returns>The copy.</returns>
        public T DeepClone<T>() where T : RunInformation
        {
            return (T)base.Clone();
        }
    }
}
