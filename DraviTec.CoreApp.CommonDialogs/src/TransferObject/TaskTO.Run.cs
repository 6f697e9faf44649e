namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;

    /// <summary>
    ///   The names and flags the run page reads a task under.
    /// </summary>
    public partial class TaskTO
    {
        private string code;
        private bool isAdded;
        private bool isRunNecessary;
        private bool isEndTimeAssigned;

        /// <summary>
        ///   Gets or sets the machine that runs the task; the run information takes the progress of the
        ///   tasks that have one.
        /// </summary>
        public string Machine { get; set; }

        /// <summary>
        ///   Gets the name of the task (its task name).
        /// </summary>
        public string Name
        {
            get { return this.TaskName; }
        }

        /// <summary>
        ///   Gets or sets the command name of the task (its task name).
        /// </summary>
        public string CommandName
        {
            get { return this.TaskName; }
            set { this.TaskName = value; }
        }

        /// <summary>
        ///   Gets the service that calculates the task's progress (its service).
        /// </summary>
        public DraviTec.CoreApp.CommonDialogs.Services.ICalculateProgress Subservice
        {
            get { return this.Service; }
        }

        /// <summary>
        ///   Gets the localized name of the task (its display name).
        /// </summary>
        public string LocalizedName
        {
            get { return this.DisplayName; }
        }

        /// <summary>
        ///   Gets the state of the task (its task status).
        /// </summary>
        public TaskStatus State
        {
            get { return this.TaskStatus; }
        }

        /// <summary>
        ///   Gets the duration of the task in milliseconds: from its start to its end, 0 while
        ///   either is unknown.
        /// </summary>
        public double TaskDuration
        {
            get { return StartDate.HasValue && EndDate.HasValue ? (EndDate.Value - StartDate.Value).TotalMilliseconds : 0; }
        }

        /// <summary>
        ///   Gets or sets the code of the task.
        /// </summary>
        public string Code
        {
            get { return code; }
            set
            {
                if (code != value)
                {
                    code = value;
                    OnPropertyChanged("Code");
                }
            }
        }

        /// <summary>
        ///   Gets or sets whether the task has been added to the run.
        /// </summary>
        public bool IsAdded
        {
            get { return isAdded; }
            set
            {
                if (isAdded != value)
                {
                    isAdded = value;
                    OnPropertyChanged("IsAdded");
                }
            }
        }

        /// <summary>
        ///   Gets or sets whether the run needs the task.
        /// </summary>
        public bool IsRunNecessary
        {
            get { return isRunNecessary; }
            set
            {
                if (isRunNecessary != value)
                {
                    isRunNecessary = value;
                    OnPropertyChanged("IsRunNecessary");
                }
            }
        }

        /// <summary>
        ///   Gets or sets whether the end time of the task has been set.
        /// </summary>
        public bool IsEndTimeAssigned
        {
            get { return isEndTimeAssigned; }
            set
            {
                if (isEndTimeAssigned != value)
                {
                    isEndTimeAssigned = value;
                    OnPropertyChanged("IsEndTimeAssigned");
                }
            }
        }
    }
}
