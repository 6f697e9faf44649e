using System;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    /// <summary>
    ///   The progress of the task as the run views show it: the values of the engine's task
    ///   (<see cref="Task"/>) and when the task ran.
    /// </summary>
    public partial class TaskTO
    {
        private double progress;
        private double remainingTime;
        private TaskStatus taskStatus;
        private string startTime;
        private DateTime? startDate;
        private DateTime? endDate;

        /// <summary>
        ///   Gets or sets the progress of the task in percent.
        /// </summary>
        public double Progress
        {
            get { return progress; }
            set
            {
                if (progress != value)
                {
                    progress = value;
                    OnPropertyChanged("Progress");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the remaining time of the task in milliseconds.
        /// </summary>
        public double RemainingTime
        {
            get { return remainingTime; }
            set
            {
                if (remainingTime != value)
                {
                    remainingTime = value;
                    OnPropertyChanged("RemainingTime");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the status of the task.
        /// </summary>
        public TaskStatus TaskStatus
        {
            get { return taskStatus; }
            set
            {
                if (taskStatus != value)
                {
                    taskStatus = value;
                    OnPropertyChanged("TaskStatus");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the start time of the task as shown.
        /// </summary>
        public string StartTime
        {
            get { return startTime; }
            set
            {
                if (startTime != value)
                {
                    startTime = value;
                    OnPropertyChanged("StartTime");
                }
            }
        }

        /// <summary>
        ///   Gets or sets when the task started, or null while it has not.
        /// </summary>
        public DateTime? StartDate
        {
            get { return startDate; }
            set
            {
                if (startDate != value)
                {
                    startDate = value;
                    OnPropertyChanged("StartDate");
                }
            }
        }

        /// <summary>
        ///   Gets or sets when the task ended, or null while it has not.
        /// </summary>
        public DateTime? EndDate
        {
            get { return endDate; }
            set
            {
                if (endDate != value)
                {
                    endDate = value;
                    OnPropertyChanged("EndDate");
                }
            }
        }
    }
}
