using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    /// <summary>
    /// Progress Bar Object Model
    /// </summary>
    public class ProgressBarObjectModel : ObjectModelBase
    {
        #region "Fields"

        private int minValue;
        private int maxValue;
        private int currentValue;
        private string startTime;
        private string estimatedCompletionTime;
        private string runStatus;
        private int overallProgressValue;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Initializes a new instance of progress bar object model class
        /// </summary>
        public ProgressBarObjectModel()
        {
            // The constructor shares the reset logic, so a new instance and a reused one start
            // from the same state.
            this.Initialize();
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Initializes the ObjectModel properties.
        /// </summary>
        public void Initialize()
        {
            // Resets the range to 0 to 100 and blanks the text fields. CurrentValue and
            // OverallProgressValue keep their previous values.
            this.MinValue = 0;
            // Writes the field directly, so no MaxValue change notification is raised here, unlike
            // the other assignments.
            this.maxValue = 100;
            // Empty strings rather than null, so bound text shows blank without null handling.
            this.StartTime = string.Empty;
            this.EstimatedCompletionTime = string.Empty;
            this.RunStatus = string.Empty;
        }

        #endregion

        #region "Public Properties"

        /// <summary>
        /// Gets or sets the minimum value for the progress bar .
        /// </summary>
        public int MinValue
        {
            get
            {
                return this.minValue;
            }

            set
            {
                // Equal values raise no notification, which avoids needless redraws while progress
                // is polled. The same guard is on every setter below.
                if (value != this.minValue)
                {
                    this.minValue = value;
                    this.OnPropertyChanged("MinValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Maximum value for the progress bar .
        /// </summary>
        public int MaxValue
        {
            get
            {
                return this.maxValue;
            }

            set
            {
                if (value != this.maxValue)
                {
                    this.maxValue = value;
                    this.OnPropertyChanged("MaxValue");
                }
            }
        }
        /// <summary>
        /// Gets or sets the Current value of the progress bar .
        /// </summary>
        public int CurrentValue
        {
            get
            {
                return this.currentValue;
            }

            set
            {
                // Nothing here clamps CurrentValue to MinValue..MaxValue. The caller must keep it
                // in range.
                if (value != this.currentValue)
                {
                    this.currentValue = value;
                    this.OnPropertyChanged("CurrentValue");
                }
            }
        }
        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        public string StartTime
        {
            get
            {
                return this.startTime;
            }

            set
            {
                // For strings, != is an ordinal value comparison, so reassigning identical text
                // raises no event.
                if (value != this.startTime)
                {
                    this.startTime = value;
                    this.OnPropertyChanged("StartTime");
                }
            }
        }
        /// <summary>
        /// Gets or sets the estimated completion time.
        /// </summary>
        public string EstimatedCompletionTime
        {
            get
            {
                return this.estimatedCompletionTime;
            }

            set
            {
                if (value != this.estimatedCompletionTime)
                {
                    this.estimatedCompletionTime = value;
                    this.OnPropertyChanged("EstimatedCompletionTime");
                }
            }
        }
        /// <summary>
        /// Gets or sets the run status.
        /// </summary>
        public string RunStatus
        {
            get
            {
                return this.runStatus;
            }

            set
            {
                if (value != this.runStatus)
                {
                    this.runStatus = value;
                    this.OnPropertyChanged("RunStatus");
                }
            }
        }
        /// <summary>
        /// Gets or sets the overallProgressValue
        /// </summary>
        public int OverallProgressValue
        {
            get
            {
                return this.overallProgressValue;
            }

            set
            {
                if (value != this.overallProgressValue)
                {
                    // Kept separate from CurrentValue, so one bar can show a step while another
                    // shows the whole run.
                    this.overallProgressValue = value;
                    this.OnPropertyChanged("OverallProgressValue");
                }
            }
        }
        #endregion
    }
}
