using Ralsatra.ApplicationFramework.Foundation.Model;
using DraviTec.CoreApp.CommonDialogs.Services;
using System;
using System.Xml.Serialization;

namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    /// <summary>
    ///   Task Transfer Object class
    /// </summary>
    public partial class TaskTO : ObjectModelBase
    {
        #region "Constructor"

        /// <summary>
        ///   Initializes a new instance of the TaskTO class.
        /// </summary>
        public TaskTO()
        { }

        #endregion

        #region "Properties"

        /// <summary>
        ///   Gets or sets a value indicating whether display start time.
        /// </summary>
        /// <value>
        ///   True if display start time, false if not.
        /// </value>
        public bool ShouldDisplayStartTime
        {
            // Controls only whether the start time is shown. The time text itself lives in
            // DisplayTime.
            get { return shouldDisplayStartTime; }
            set
            {
                if (shouldDisplayStartTime != value)
                {
                    shouldDisplayStartTime = value;
                    OnPropertyChanged("ShouldDisplayStartTime");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the task ID
        /// </summary>
        public int TaskId
        {
            get { return taskId; }
            set
            {
                // Ids compare by value, so reassigning the same id raises no event.
                if (value != taskId)
                {
                    taskId = value;
                    OnPropertyChanged("TaskId");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the name of the task.
        /// </summary>
        public string TaskName
        {
            get { return taskName; }
            set
            {
                if (value != taskName)
                {
                    taskName = value;
                    OnPropertyChanged("TaskName");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the name of the display.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set
            {
                if (value != displayName)
                {
                    displayName = value;
                    OnPropertyChanged("DisplayName");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the service.
        /// </summary>
        [XmlIgnore]
        public ICalculateProgress Service
        {
            // This reference gives the task's progress source. Replacing it notifies only
            // "Service", and bindings reading through it must re-query.
            get { return service; }
            set
            {
                // Reference comparison, so assigning the same service instance again raises no
                // event.
                if (value != service)
                {
                    service = value;
                    OnPropertyChanged("Service");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the display time which represent the period where the task was in execution.
        /// </summary>
        public string DisplayTime {
            // Holds preformatted text for the execution period. Callers format it, and this class
            // does no time arithmetic.
            get { return displayTime; }
            set
            {
                if (displayTime != value)
                {
                    displayTime = value;
                    OnPropertyChanged("DisplayTime");
                }
            }
        }
        #endregion

        #region "Private Fields"

        /// <summary>
        /// The fields are declared after the properties. C# field order has no effect on behaviour
        /// here.
        /// </summary>
        private int taskId;
        private string taskName;
        private ICalculateProgress service;
        private string displayName;
        private bool shouldDisplayStartTime;
        private string displayTime;

        #endregion
    }
}
