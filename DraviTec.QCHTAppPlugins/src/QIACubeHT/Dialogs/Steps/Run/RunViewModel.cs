#define CODE_ANALYSIS
#pragma warning restore CA1812

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    #region Usings

    using DraviTec.CoreApp.Infrastructure.ReportGeneration;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using System;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Resources;
    using System.Timers;
    using System.Windows;
    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Foundation.Controllers;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using DraviTec.Common.ObjectModel;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog;
    using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
    using DraviTec.CoreApp.Infrastructure.Events.Service;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.ObjectModel.Settings.User;
    using DraviTec.Common.Infrastructure;
    using static DraviTec.Common.ObjectModel.Resources.Messages;
    using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using DraviTec.CoreApp.Controls.PlateControls;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using System.Threading;
    using PluginLabels = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels;
    using PluginMessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages.MessageKeys;
    using PluginLogMessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages.MessageKeys;
    using CommonMessageKeys = DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys;
    using Constants = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Constants;
    #endregion

    /// <summary>
    ///  This class returns the RunViewModel. 
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "CN : Required for implementation.")]
    public partial class RunViewModel : FlexiblePageViewModelBase, IRunViewModel
    {
        #region Private Constants

        private const int MicroSecondsInOneSecond = 10000;

        #endregion Private Constants

        #region Private Fields

        private readonly string logFileNameExceptLocal;

        private readonly IUnityContainer run;

        private readonly IRemoteStateMonitorController remoteStateMonitorController;

        /// <summary>
        /// This field holds the instance of ProgressBar of the Run.
        /// </summary>
        private IRunProgressViewWithClockModel runProgressDialog;

        /// <summary>
        /// holds the instance of core engine
        /// </summary>
        private ICoreEngineRunPlanningProxy coreEngineProxyObject;

        /// <summary>
        /// holds the instance of control core engine
        /// </summary>
        private ICoreEngineRunControlProxy coreEngineControlProxyObject;

        /// <summary>
        /// This field holds the instance of Core Engine Proxy for Labware management
        /// </summary>
        private ICoreEngineLabwareManagementProxy coreEngineLabwareManagementProxy;

        /// <summary>
        /// This field holds the instance of Core Engine Proxy for Monitoring
        /// </summary>
        private ICoreEngineMonitoringProxy coreEngineMonitoringProxy;

        /// <summary>
        /// View model for the ErrorDialog.
        /// </summary>
        private IErrorDialogViewModel errorDialogModel;

        /// <summary>
        /// This field holds the instance of Event aggregator.
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Holds the instance of Run Information.
        /// </summary>
        private RunInformation runInformations;

        /// <summary>
        /// Tasks and results to be saved after run is completed
        /// </summary>
        private RunTasksAndResults tasksAndResults;

        private List<TaskTO> taskDetailsForReport;

        private IAuditTrailRepositoryProxy audittrailRepositoryObj;

        private string directoryPath;

        private string csvFileName;

        private bool isPrinterCreationSuccess;

        private bool skipAndAbortSelected;

        private bool isRunStarted;

        private bool pauseTimerElapse;

        private bool resumeTimerElapse;

        private bool isReportCreationSucceed;

        private bool isExportSuccesful;

        private bool isSaveReportSelected;

        private int sessionCounter;

        private int count;

        /// <summary>
        /// Holds the cloned tasks of the run.
        /// </summary>
        private List<Task> tskLst;

        /// <summary>
        /// Holds the tasks of the run.
        /// </summary>
        private List<Task> taskList;

        /// <summary>
        /// Timer for Pause Queue.
        /// </summary>
        private System.Timers.Timer pauseTimer;

        /// <summary>
        /// Timer for Queue to Resume.
        /// </summary>
        private System.Timers.Timer resumeRun;

        private ReportType reportType;

        /// <summary>
        /// This is to record the actual start time of run for calculation of overall time
        /// </summary>
        private DateTime dtRunStartTime;

        /// <summary>
        /// This is to record the actual end time of run for calculation of overall time
        /// </summary>
        private DateTime dtRunEndTime;

        private QCHTGlobalSettings globalSettings;

        // UI purpose
        private PlateControlForReports runPreparationPathContent;

        private WellTargetSummaryTO errorLogInfoDataGrid;

        private bool runStated { get { return this.isRunStarted; } }

        private bool runCompleted;

        private System.Threading.Timer timerDoorSliding;

        private Guid runID;

        private ICheckVacuumViewModel checkVacuumViewModel;

        private bool runStarted;

        private IGlobalVariableService globalVariableService;

        private bool runInProgressViewClosed; // remember if the run progress view was closed already

        private bool wasIListenerStarted;

        private IQIACubeHTController _Controller;

        private RalsatraCommand goBackCommand;

        private RalsatraCommand goNextCommand;

        private RalsatraCommand stopCommand;

        private RalsatraCommand pauseCommand;

        private RalsatraCommand playCommand;

        /// <summary>
        /// The view model for busy dialog
        /// </summary>
        private IBusyDialogViewModel busyDialog;

        #endregion Private Fields

        #region Protected methods

        /// <summary>
        /// This method is called when the designated view is activated.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "BM: required")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "CN : Required for implementation.")]
        protected override void OnActivate()
        {
            // Activation takes one of three paths. A paused run is reloaded and resumed. A new run
            // starts only if one is not already running. Otherwise the current run is left as it
            // is, and only the settings, command state and subscription below are refreshed.
            base.OnActivate();
            base.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.ApplicationFramework, new RalsatraMessage(PluginLogMessageKeys.ActivatedView_log, this.DisplayName));

            // A basic report setting gives the Summary report; any other falls back to Detailed.
            this.SelectedReportType = this.Controller.PluginSettings.ReportSettings.ReportType == global::DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings.ReportType.BasicReport ? ReportType.Summary : ReportType.Detailed;

            if (this.Controller.ExperimentStatus == ExperimentStatus.Paused)
            {
                this.IsEnabled = true;
                // Both lists are rebuilt from the saved run. tskLst holds deep clones, so changes
                // to taskList objects do not reach it.
                this.taskList.Clear();
                this.taskList.AddRange(this.Controller.LoadSavedRun());
                this.tskLst.Clear();

                foreach (Task task in this.taskList)
                {
                    this.tskLst.Add(task.DeepClone());
                }

                this.RunInformation = this.Controller.LoadRunInformation();

                this.InitializeAndStartRun(this.taskList);

                // Report entries keep each saved task's status. A fresh run instead starts every
                // entry as Pending.
                this.taskDetailsForReport.Clear();
                this.taskDetailsForReport.AddRange(
                    this.taskList.Select(
                        task => new TaskTO
                        {
                            TaskId = task.TaskId,
                            DisplayName = task.DisplayName,
                            TaskName = task.TaskName,
                            TaskStatus = task.TaskStatus,
                            ShouldDisplayStartTime = task.ShouldDisplayStartTime
                        }));

                // The saved times are formatted with the invariant culture. A missing start or
                // completion time is shown as an empty string rather than failing.
                this.runProgressDialog.UpdateOverallProgressToFull(
                    this.runInformations.StartTime.HasValue ? this.runInformations.StartTime.Value.ToString(Constants.TimeFormat, CultureInfo.InvariantCulture) : string.Empty,
                    this.runInformations.CompletionTime.HasValue ? this.runInformations.CompletionTime.Value.ToString(Constants.TimeFormat, CultureInfo.InvariantCulture) : string.Empty,
                    this.runInformations.Status,
                    this.runInformations.OverallProgressValue);
            }
            else if (this.Controller.RunConfiguration != null && this.Controller.RunConfiguration.TaskGroups != null)
            {
                // This guard stops a new run from being started each time the view is reactivated.
                // A new run starts only if this instance has not started one, or if the controller
                // flag has been reset.
                if ((this.isRunStarted == false) || (this.Controller.IsRunViewModelInitialized == false))
                {
                    // Reset Run Progress dialog when only Start button is clicked
                    if (this.runProgressDialog.OverallProgress != null && this.runProgressDialog.OverallProgress.Service != null
                          && this.runProgressDialog.OverallProgress.Service.ProgressBarObj != null)
                    {
                        // Status is cleared only when a progress bar exists. Without one, the
                        // previous status text remains.
                        this.runProgressDialog.OverallProgress.Service.ProgressBarObj.CurrentValue = 0;
                        this.runInformations.Status = string.Empty;
                    }

                    // Display names come from the static public CommonMessageKeys property whose name
                    // equals the task name. For a static property, the instance passed to GetValue
                    // is ignored. Tasks with no matching property show their raw task name.
                    foreach (Task task in this.Controller.RunConfiguration.TaskList)
                    {
                        var taskConst = typeof(CommonMessageKeys);
                        var tc = new List<System.Reflection.PropertyInfo>();
                        tc.AddRange(taskConst.GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public));
                        var prp = tc.Where(p => p.Name == task.TaskName).SingleOrDefault();
                        if (prp != null)
                        {
                            var displayNameFrmKey = new RalsatraMessage(prp.GetValue(new CommonMessageKeys(), null) as MessageKey);
                            task.DisplayName = displayNameFrmKey.ToStringUI();
                        }
                        else
                        {
                            task.DisplayName = task.TaskName;
                        }
                    }

                    // The order matters. Run information is replaced first, then the task list is
                    // built from the updated configuration tasks, and only then is the run started
                    // with the clones.
                    this.RunInformation = new RunInformation();
                    this.InitializeTaskList();
                    this.InitializeAndStartRun(this.tskLst);
                    this.isRunStarted = true;
                    this.Controller.IsRunViewModelInitialized = true;

                    // The view stays disabled while a fresh run is active. The paused path enables
                    // it instead.
                    this.IsEnabled = false;
                    // Both timers are created with a 5000 ms (5 s) interval but are not started
                    // here. System.Timers.Timer is disabled until Start is called or Enabled is
                    // set.
                    this.InitializeTimers();
                }
            }

            // Global settings are reloaded on every activation, whichever path ran above.
            this.globalSettings = this.LoadGlobalSettings();

            // Command availability is re-evaluated after IsEnabled and the run state have changed,
            // so the buttons match that state.
            this.ReevaluateCommandsCanExecute();

            this.eventAggregator.GetEvent<DeactivateRunCheckEvent>().Subscribe(this.OnDeactivateRun);
        }

        private void OnDeactivateRun(DeactivateRunCheckEventArgs argument)
        {
            // The completed flag is cleared both locally and in the shared service on every
            // deactivation check, whether or not the cleaning prompt appears.
            this.IsRunCompletedVisible = false;
            this.globalVariableService.RunCompleted = false;

            // Code Added for Service Environment Run needs to get terminated
            // After Window closed if Run progress was Cancelling and Done is selected
            if (this.Controller.ExperimentStatus == ExperimentStatus.Paused && this.runInProgressViewClosed && this.runStated)
            {
                // The flag is cleared before prompting, so the cleaning question is asked only
                // once for each closing of the progress view.
                this.runInProgressViewClosed = false;

                // Publish event for Cleaning environemnt
                var cleaningMessage = new RalsatraMessage(PluginMessageKeys.Run_ConfirmCleaningProcedure_msg);
                var cnfrmDialog = this.Container.Resolve<IConfirmationDialogViewModel>();
                MessageBoxResult result = cnfrmDialog.ShowConfirmation(cleaningMessage, PluginLabels.Confirmation_lbl);

                if (result == MessageBoxResult.OK)
                {
                    // Deactivation is marked and the environment is switched only when the user
                    // confirms. Cancelling leaves the paused run where it is.
                    argument.IsDeactivateRun = true;
                    this.eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments("Cleaning"));
                    // The cleaning tab is activated after the environment switch has been
                    // published.
                    this.eventAggregator.GetEvent<ActivateServiceEnvironmentCleaningTabEvent>().Publish(new ActivateServiceEnvironmentCleaningTabEventArgs(false));
                }
            }
        }

        /// <summary>
        /// Initializes the task list.
        /// </summary>
        private void InitializeTaskList()
        {
            this.tskLst.Clear();
            this.taskDetailsForReport.Clear();
            foreach (var task in this.Controller.RunConfiguration.TaskList)
            {
                // Tasks that do not display a start time keep this 0, and their StartTime is not
                // touched.
                double displayStartTime = 0;

                if (task.ShouldDisplayStartTime)
                {
                    // Every task that displays a start time gets the same value. That value is the
                    // total estimate of all tasks flagged ShouldDisplayStartTimeAfterPrevious,
                    // divided by 60 and rounded up. For example, flagged estimates of 120 and 60
                    // give 180 / 60 = 3. If no task is flagged, the value stays 0.
                    if (this.Controller.RunConfiguration.TaskList.Any(p => p.ShouldDisplayStartTimeAfterPrevious))
                    {
                        displayStartTime =
                            Math.Ceiling(this.Controller.RunConfiguration.TaskList.Where(p => p.ShouldDisplayStartTimeAfterPrevious)
                                            .Sum(p => p.EstimatedTimeToBeDisplayed) / 60); // display endtime/estimatedtime in MM
                    }

                    // The start time uses the current UI culture, unlike the invariant times shown
                    // for a resumed run.
                    task.StartTime = StringFormatter.Format(CultureInfo.CurrentCulture, PluginLabels.AfterMinutes, displayStartTime);
                }

                // The clone is taken after DisplayName and StartTime are set on the configuration
                // task, so both copies carry them.
                this.tskLst.Add(task.DeepClone());
                this.taskDetailsForReport.Add(new TaskTO
                {
                    TaskId = task.TaskId,
                    DisplayName = task.DisplayName,
                    TaskName = task.TaskName,
                    TaskStatus = TaskStatus.Pending,
                    ShouldDisplayStartTime = task.ShouldDisplayStartTime
                });
            }
        }

        private void InitializeTimers()
        {

            this.pauseTimer = new System.Timers.Timer(5000);
            this.pauseTimer.Elapsed += this.PauseTimer_Elapsed;

            this.resumeRun = new System.Timers.Timer(5000);
            this.resumeRun.Elapsed += this.ResumeTimer_Elapsed;

        }
        #endregion Protected methods
    }
}
