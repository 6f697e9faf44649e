/*
 * Tracks the progress of a set of tasks and turns their summed remaining time into a 0 to 100
 * progress value, a run-status label and an estimated completion clock time on ProgressBarObj.
 * StartTimer or ResumeTimer subscribes SetRemainingTime to ProgressBarEvent. Each published event
 * replaces matching entries in Tasks, and SetCurerntValue then recomputes the value against the
 * largest total remaining time seen so far. Once every task is Completed, a completion marker is
 * stored, and the next event or StopTimer unsubscribes and forces the bar to 100. PauseTimer
 * unsubscribes without completing, and Initialize resets the tracked state for a new run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using DraviTec.CoreApp.Infrastructure.Events;
using CurrentLanguageResources = DraviTec.CoreApp.Infrastructure.Resources;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using CommonResultDetails = DraviTec.CoreApp.Infrastructure.Resources.CommonResultDetails;

namespace DraviTec.CoreApp.CommonDialogs.Services
{
    /// <summary>
    /// To caluclate thr progress status
    /// </summary>
    public class CalculateProgress : ServiceBase, ICalculateProgress
    {
        #region Properties

        #region Private Properties
        /// <summary>
        /// Only UnsubscribeEventAndStopTimer sets this value; SetCurerntValue caps its own updates
        /// at 99.
        /// </summary>
        private const int ProgressBarMaximumValue = 100;
        private SubscriptionToken _progressBarEventToken;
        /// <summary>
        /// Sum of RemainingTime over Tasks from the latest update; SetCompletionTime divides it by
        /// 60000, so it is treated as milliseconds.
        /// </summary>
        private double _remainingTime;
        /// <summary>
        /// Starts at 1; SetCurerntValue recomputes only when Tasks holds a task with this id.
        /// </summary>
        private int _currentTaskId;
        /// <summary>
        /// Either empty or RateCompleted; holding RateCompleted makes the next update finish the
        /// run.
        /// </summary>
        private string _events;
        /// <summary>
        /// High-water mark of total remaining time, used as the 0% reference so the bar is relative
        /// to the largest total seen.
        /// </summary>
        private double _initialRemainingTime;
        private const string RateCompleted = "RunCompleted";

        /// <summary>
        /// Created signaled; SetRemainingTime resets it while Tasks is being replaced and sets it
        /// again afterwards.
        /// </summary>
        private AutoResetEvent _autoResetEvent;
        #endregion Private Properties

        #region  Public Properties

        /// <summary>
        /// Progressbar time
        /// </summary>
        public List<Task> Tasks { get; private set; }

        /// <summary>
        /// Gets the subprocess whose tasks the service calculates.
        /// </summary>
        public Subprocess Subprocess { get; private set; }

        /// <summary>
        /// Gets or sets the name of the task whose progress the service calculates.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Initial timing
        /// </summary>
        public double InitialRemainingTime
        {
            get { return _initialRemainingTime; }
            set { _initialRemainingTime = value; }
        }

        /// <summary>
        /// Progress bar object
        /// </summary>
        public ProgressBarObjectModel ProgressBarObj { get; set; }
        #endregion
        #endregion

        #region IDisposable
        private bool _disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initalizes a new instance of CalculateProgress class
        /// </summary>
        public CalculateProgress(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
            : base(eventAggregator, logger)
        {
            Tasks = new List<Task>();
            Subprocess = new Subprocess();
            ProgressBarObj = new ProgressBarObjectModel();
            // Initialize needs ProgressBarObj and Tasks to exist, so it runs after they are
            // created.
            _autoResetEvent = new AutoResetEvent(true);
            this.Initialize();
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Event initialize 
        /// </summary>
        public void Initialize()
        {
            _events = string.Empty;
            _currentTaskId = 1;
            ProgressBarObj.Initialize();
            Tasks.Clear();
            InitialRemainingTime = 0;
        }

        /// <summary>
        /// Update Progress bar
        /// </summary>
        private void SetCurerntValue()
        {
            // With no task matching _currentTaskId, the update leaves the bar and completion time
            // unchanged.
            if (Tasks != null && Tasks.Any(item => item.TaskId == _currentTaskId))
            {
                // Moves the current id to the first task in the list; SetRemainingTime may
                // override it with a Started task afterwards.
                _currentTaskId = Tasks.Select(item => item.TaskId).FirstOrDefault();

                _remainingTime = Tasks.Sum(item => item.RemainingTime);
                SetCompletionTime();
                // A run already marked complete is finished here instead of computing a partial
                // value.
                if (_events == RateCompleted)
                {
                    this.UnsubscribeEventAndStopTimer(true);
                    return;
                }
                if (_remainingTime > InitialRemainingTime)
                {
                    InitialRemainingTime = _remainingTime;
                }

                // Math.Round applies to 100 times the remaining time before the division, and
                // Convert.ToInt32 rounds the quotient. Example: remaining 30000, initial 120000
                // gives 3000000 / 120000 = 25, so the value is 75.
                var currentValue = ProgressBarMaximumValue - Convert.ToInt32(Math.Round(100 * _remainingTime) / InitialRemainingTime);
                // The value only moves forward and stays at 99 or below, so a growing estimate
                // never makes the bar go back.
                if (currentValue <= 99 && ProgressBarObj.CurrentValue <= 99 && currentValue > ProgressBarObj.CurrentValue)
                {
                    ProgressBarObj.CurrentValue = currentValue;
                }
            }
        }

        /// <summary>
        /// Update the Process bar time
        /// </summary>
        /// <param name="args">ProgressBarEventArguments object</param>
        public void SetRemainingTime(ProgressBarEventArguments args)
        {
            // An empty Tasks list also satisfies All, so an update with nothing tracked finishes
            // the run.
            if (Tasks.All(m => m.RemainingTime == 0) || _events == RateCompleted)
            {
                UnsubscribeEventAndStopTimer(true);
            }
            if (Tasks.Any(m => m.TaskId == args.TaskId))
            {

                // Keeps only incoming tasks whose id is already tracked; incoming tasks with
                // unknown ids are dropped.
                var newProgressItemsNotInTaskList =
                                         args.Tasks.Where(
                                             m => Tasks.Any(k => k.TaskId == m.TaskId))
                                                          .ToList();
                _autoResetEvent.Reset();
                // Removing the old entries before adding the new ones replaces each tracked task
                // with its latest state instead of duplicating it.
                Tasks.RemoveAll(m => args.Tasks.Any(k => k.TaskId == m.TaskId));
                Tasks.AddRange(newProgressItemsNotInTaskList);
                SetCurerntValue();
                _autoResetEvent.Set();
                // The first task reported as Started becomes the current task for the next update.
                var taskobject = newProgressItemsNotInTaskList.Where(m => m.TaskStatus == TaskStatus.Started).FirstOrDefault();
                if (taskobject != null)
                {
                    _currentTaskId = taskobject.TaskId;
                }
                // This only marks completion; the bar reaches 100 on a later SetRemainingTime or
                // StopTimer call.
                if (Tasks.All(m => m.TaskStatus == TaskStatus.Completed))
                {
                    _events = RateCompleted;
                }
            }
        }

        /// <summary>
        /// Subscribe the Event and Start the timer
        /// </summary>
        public void StartTimer()
        {
            // Subscribes only when there is no live subscription, so repeated starts don't add
            // duplicate handlers.
            if (_progressBarEventToken == null || !EventAggregator.GetEvent<ProgressBarEvent>().Contains(_progressBarEventToken))
            {
                _progressBarEventToken = EventAggregator.GetEvent<ProgressBarEvent>().Subscribe(SetRemainingTime);
            }
            ProgressBarObj.RunStatus = Labels.RunProgress_Completiontime_lbl;
            this._events = string.Empty;
        }

        /// <summary>
        /// Unsubscribe the Event and puase the timer
        /// </summary>
        public bool PauseTimer()
        {
            EventAggregator.GetEvent<ProgressBarEvent>().Unsubscribe(SetRemainingTime);
            // While paused, the completion time shows the pause moment instead of a forecast.
            ProgressBarObj.EstimatedCompletionTime = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            ProgressBarObj.RunStatus = CurrentLanguageResources.Labels.RunProgress_Ptime_lbl;
            return true;
        }

        /// <summary>
        /// Subscribe the Event and start the timer
        /// </summary>
        public bool ResumeTimer()
        {
            if (_progressBarEventToken == null || !EventAggregator.GetEvent<ProgressBarEvent>().Contains(_progressBarEventToken))
            {
                _progressBarEventToken = EventAggregator.GetEvent<ProgressBarEvent>().Subscribe(SetRemainingTime);
            }
            // Recomputes the forecast from the last known remaining time, because no new event may
            // have arrived yet.
            this.SetCompletionTime();
            ProgressBarObj.RunStatus = Labels.RunProgress_Completiontime_lbl;
            return true;
        }

        /// <summary>
        /// Unsubscribe the event and stop the timer
        /// </summary>
        public bool StopTimer()
        {
            // Leaves the bar untouched unless all tasks are done or completion has been marked.
            if (Tasks.All(m => m.RemainingTime == 0) || _events == RateCompleted)
            {
                UnsubscribeEventAndStopTimer(false);
            }
            return true;
        }

        /// <summary>
        /// Unsubscribe the Event and stop the timer
        /// </summary>
        /// <param name="shouldStopTimer">
        ///  Set <c>true</c> if minimum progress bar value, otherwise <c>false</c>.
        /// </param>
        public void UnsubscribeEventAndStopTimer(bool shouldStopTimer)
        {
            EventAggregator.GetEvent<ProgressBarEvent>().Unsubscribe(SetRemainingTime);
            // Passing true runs StopTimer, which calls back here with false, so the nesting stops
            // after one level.
            if (shouldStopTimer)
            {
                StopTimer();
            }
            // Both the current and overall values are forced to the maximum, whatever they were
            // before.
            ProgressBarObj.CurrentValue = ProgressBarMaximumValue;
            ProgressBarObj.OverallProgressValue = ProgressBarMaximumValue;
            ProgressBarObj.RunStatus = CurrentLanguageResources.Labels.RunProgress_RunCompleted_lbl;
            ProgressBarObj.EstimatedCompletionTime = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Unsubscribe the Event 
        /// </summary>
        public void UnsubscribeProgressBarEvent()
        {
            EventAggregator.GetEvent<ProgressBarEvent>().Unsubscribe(SetRemainingTime);
        }

        /// <summary>
        /// Update completion time
        /// </summary>
        private void SetCompletionTime()
        {
            // Example: 90000 ms gives 1.5 minutes, which Math.Ceiling rounds up to 2, so the
            // forecast is now plus 2 minutes.
            double minutes_decimaled = _remainingTime / 60000;
            // Without a StartTime the estimated completion time keeps its previous value.
            if (!string.IsNullOrEmpty(ProgressBarObj.StartTime))
            {
                string estimatedTime;
                estimatedTime = DateTime.Now.AddMinutes(Math.Ceiling(minutes_decimaled)).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                ProgressBarObj.EstimatedCompletionTime = estimatedTime;
            }
        }

        #endregion Public Methods

        #region IDisposable Support

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Guards against disposing the wait handle or unsubscribing twice.
            if (!_disposed)
            {
                if (disposing)
                {
                    _autoResetEvent.Dispose();

                    EventAggregator.GetEvent<ProgressBarEvent>().Unsubscribe(this.SetRemainingTime);
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// Finalized class
        /// </summary>
        ~CalculateProgress()
        {
            // The finalizer only sets the disposed flag; the managed handle and the subscription
            // are released only through Dispose().
            this.Dispose(false);
        }
        #endregion
        #endregion

    }
}
