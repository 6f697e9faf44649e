namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.CoreApp.CommonDialogs.Services;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using DraviTec.CoreApp.Infrastructure.Events;

    using DialogResource = DraviTec.CoreApp.CommonDialogs.Resources.LogMessages;
    using Label = DraviTec.CoreApp.CommonDialogs.Resources.Labels;
    using Task = DraviTec.Common.ObjectModel.DataModel.Monitoring.Task;

    /// <summary>
    /// Run Progress ViewModel
    /// </summary>
    public class RunProgressViewModel : ViewModelBase, IRunProgressViewModel
    {
        #region Private Fields

        /// <summary>
        /// Local task list
        /// </summary>
        private RalsatraObservableCollection<TaskTO> localTaskList;

        /// <summary>
        /// overall progress field
        /// </summary>
        private TaskTO overallProgress;

        /// <summary>
        /// Calculate Progress service
        /// </summary>
        private ICalculateProgress calculateProgress;

        /// <summary>
        /// Field for run status default value
        /// </summary>
        private string runStatus;

        /// <summary>
        /// Gets the ViewModel's name.
        /// </summary>
        public static readonly string ViewModelName;

        /// <summary>
        /// actions to be performed on Start Run
        /// </summary>
        private Action actions;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the RunProgressViewModel.
        /// </summary>
        /// <param name="container">The unity container instance</param>
        public RunProgressViewModel(IUnityContainer container)
            : base(container)
        {
            // Until Initialize receives a status message, the dialog shows the estimated-run-time
            // label as its status.
            runStatus = Label.RunProgress_EstimatedRunTime_lbl;
            localTaskList = new RalsatraObservableCollection<TaskTO>();
            // OverallProgress starts with no Service. CompletionTime and OverallProgressValue
            // return empty or zero until then, but StartTime reads Service without a null check.
            overallProgress = new TaskTO();

            CreateLocalCommands();

            // Set the Display Name property to make it easy for Views to have access to it.
            this.DisplayName = ViewModelName;

            // Initialize overall progress
            this.OverallProgress.PropertyChanged += this.OverallProgress_PropertyChanged;

            // Initialize runProgressCalculateService service
            this.calculateProgress = this.Container.Resolve<ICalculateProgress>();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets start time for run
        /// </summary>
        public string StartTime
        {
            get
            {
                // This has no null check, so reading it before Initialize has set Service throws.
                return this.OverallProgress.Service.ProgressBarObj.StartTime;
            }
        }

        /// <summary>
        /// Gets the estimated completion time for the run
        /// </summary>
        public string CompletionTime
        {
            get
            {
                return this.OverallProgress.Service == null ? string.Empty : this.OverallProgress.Service.ProgressBarObj.EstimatedCompletionTime;
            }
        }

        /// <summary>
        /// Gets the sample list
        /// </summary>
        public RalsatraObservableCollection<TaskTO> TaskList
        {
            get
            {
                return this.localTaskList;
            }
        }

        /// <summary>
        /// Gets the OverallProgress
        /// </summary>
        public TaskTO OverallProgress
        {
            get
            {
                return this.overallProgress;
            }
        }

        /// <summary>
        /// Gets the value of OverallProgressValue
        /// </summary>
        public int OverallProgressValue
        {
            get
            {
                return this.overallProgress.Service == null ? 0 : this.overallProgress.Service.ProgressBarObj.CurrentValue;
            }
        }

        /// <summary>
        /// Gets or sets the Run Status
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

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Run progress initial
        /// </summary>
        /// <param name="runProgressTaskList">task list</param>
        /// <param name="message">status message</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "CN : Required for Run view model")]
        public void Initialize(List<Task> runProgressTaskList, string message = " ")
        {
            // A null list leaves every earlier state as it was, including the status, the task
            // list and the queued start actions.
            if (runProgressTaskList != null)
            {
                // Both null or empty and the single-space default fall back to the
                // estimated-run-time label.
                if (string.IsNullOrEmpty(message) || message == " ")
                {
                    this.RunStatus = Label.RunProgress_EstimatedRunTime_lbl;
                }
                else
                {
                    this.RunStatus = message;
                }

                // The list is cleared and the shared service is re-initialized first, so calling
                // Initialize again gives a fresh run and not an extended one.
                this.TaskList.Clear();
                this.calculateProgress.Initialize();
                this.overallProgress.Service = this.calculateProgress;
                // Assignment rather than += drops the start actions queued by any earlier
                // Initialize, with the overall timer always first in line.
                this.actions = this.calculateProgress.StartTimer;
                foreach (Task task in runProgressTaskList)
                {
                    // Each task resolves its own ICalculateProgress, so every row runs its own
                    // timer and progress bar.
                    var childTask = this.Container.Resolve<ICalculateProgress>();
                    childTask.Initialize();

                    childTask.Tasks.Add(new Task { TaskId = task.TaskId, RemainingTime = task.RemainingTime });

                    childTask.InitialRemainingTime = task.RemainingTime;
                    // The overall service tracks a copy of every task, and its initial remaining
                    // time is the sum of them all. For example, tasks of 10 and 20 give 30.
                    this.calculateProgress.Tasks.Add(new Task { TaskId = task.TaskId, RemainingTime = task.RemainingTime });
                    this.calculateProgress.InitialRemainingTime += task.RemainingTime;
                    // Only a positive progress is applied, so a task with zero or negative
                    // progress keeps the value set by its service's Initialize.
                    if (task.Progress > 0)
                    {
                        childTask.ProgressBarObj.CurrentValue = (int)task.Progress;
                    }

                    this.TaskList.Add(new TaskTO { TaskId = task.TaskId, TaskName = task.TaskName, DisplayName = task.DisplayName, Service = childTask });
                    this.actions += childTask.StartTimer;
                }
            }
        }

        /// <summary>
        /// Start the Run
        /// </summary>
        public void StartRun()
        {
            // The start time is written before the timers start. StartRun needs Initialize to have
            // run, because Service and actions are null until then.
            this.SetStartTime();
            // The handler is attached before the timers start, so no early progress change goes
            // unpublished. A second StartRun without StopTimer attaches it twice.
            this.OverallProgress.Service.ProgressBarObj.PropertyChanged += this.ProgressBarObj_PropertyChanged;
            // This starts the overall timer and then each task timer, in the order they were
            // added.
            this.actions.Invoke();
            this.RunStatus = this.calculateProgress.ProgressBarObj.RunStatus;
        }

        /// <summary>
        /// Called when [progress bar obj property changed] event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">event arguments</param>
        private void ProgressBarObj_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Publish the instrument progress indication event
            this.Container.Resolve<IEventAggregator>()
                .GetEvent<InstrumentProgressIndicationEvent>()
                .Publish(new InstrumentProgressIndicationEventArgs(this.calculateProgress.ProgressBarObj.CurrentValue));
        }

        /// <summary>
        /// Sets the start time of the run
        /// </summary>
        private void SetStartTime()
        {
            // InvariantCulture keeps month names and the AM/PM marker independent of the machine's
            // culture.
            this.OverallProgress.Service.ProgressBarObj.StartTime = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Pause Timer of all the task
        /// </summary>
        public void PauseTimer()
        {
            // Tasks already at 100 are skipped, so finished tasks are never paused or resumed.
            this.calculateProgress.PauseTimer();
            foreach (var task in this.TaskList)
            {
                if (task.Service.ProgressBarObj.CurrentValue != 100)
                {
                    task.Service.PauseTimer();
                }
            }

            // The status shown is whatever the overall progress object reports after the pause.
            this.RunStatus = this.calculateProgress.ProgressBarObj.RunStatus;
        }

        /// <summary>
        /// Resume all the paused tasks' timer
        /// </summary>
        public void ResumeTimer()
        {
            this.calculateProgress.ResumeTimer();
            foreach (var task in this.TaskList)
            {
                if (task.Service.ProgressBarObj.CurrentValue != 100)
                {
                    task.Service.ResumeTimer();
                }
            }

            this.RunStatus = this.calculateProgress.ProgressBarObj.RunStatus;
        }

        /// <summary>
        /// Stop the underlying timer in Calculate Progress object
        /// </summary>
        /// <param name="message">message sent by caller</param>
        /// <param name="isCompleted">has run completed</param>
        public void StopTimer(string message, bool isCompleted)
        {
            // A null or empty message turns the whole call into a no-op. The timers keep running
            // and the handler stays attached.
            if (!string.IsNullOrEmpty(message))
            {
                if (this.calculateProgress != null)
                {
                    this.OverallProgress.Service.ProgressBarObj.PropertyChanged -= this.ProgressBarObj_PropertyChanged;
                    // On an abort only the progress-bar event is unsubscribed. On completion the
                    // timer is also stopped.
                    if (!isCompleted)
                    {
                        this.calculateProgress.UnsubscribeProgressBarEvent();
                    }
                    else
                    {
                        this.calculateProgress.UnsubscribeEventAndStopTimer(false);
                    }

                    // Removing the start actions means a later StartRun does not restart stopped
                    // timers.
                    this.actions -= this.calculateProgress.StartTimer;
                }

                foreach (var task in this.TaskList)
                {
                    // Finished tasks at 100 are left as they are, along with their start actions.
                    if ((task.Service.ProgressBarObj.CurrentValue != 100) && (task.Service != null))
                    {
                        if (!isCompleted)
                        {
                            task.Service.UnsubscribeProgressBarEvent();
                        }
                        else
                        {
                            task.Service.UnsubscribeEventAndStopTimer(false);
                        }

                        this.actions -= task.Service.StartTimer;
                    }
                }

                if (this.overallProgress.Service != null)
                {
                    // The completion time is overwritten with the actual stop time, in the same
                    // format as the start time.
                    this.OverallProgress.Service.ProgressBarObj.EstimatedCompletionTime = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                }

                this.RunStatus = message;
            }
        }

        /// <summary>
        /// Updates the Overallprogress control timings to X values after abort / Completion
        /// </summary>
        /// <param name="startTime">Start Time of the run</param>
        /// <param name="endTime">End Time of the run</param>
        /// <param name="status">RUn Status Message</param>
        /// <param name="overallProgress">Value to be shown in the progress bar</param>
        public void UpdateOverallProgressToFull(string startTime, string endTime, string status, int overallProgress)
        {
            // All four values come from the caller as given. Nothing here checks the progress
            // value against a range.
            this.OverallProgress.Service.ProgressBarObj.CurrentValue = overallProgress;
            this.OverallProgress.Service.ProgressBarObj.StartTime = startTime;
            this.OverallProgress.Service.ProgressBarObj.EstimatedCompletionTime = endTime;
            this.OverallProgress.Service.ProgressBarObj.RunStatus = status;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Called when the view model is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.MethodEntry, new RalsatraMessage(DialogResource.MessageKeys.RunProgress_Activated_msg, this.DisplayName));
        }

        /// <summary>
        /// Called when the view model is deactivated
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.MethodEntry, new RalsatraMessage(DialogResource.MessageKeys.RunProgress_Deactivated_msg, this.DisplayName));
        }

        /// <summary>
        /// Re-evaluate the Commands CanExecute
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
        #endregion

        #region private Methods

        /// <summary>
        /// Handles the property changed event of the overall progress
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OverallProgress_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change on the overall TaskTO re-raises only OverallProgressValue.
            // StartTime and CompletionTime are not re-raised here.
            this.OnPropertyChanged("OverallProgressValue");
        }

        /// <summary>
        /// Local commands
        /// </summary>
        private void CreateLocalCommands()
        {
        }

        #endregion
    }
}
