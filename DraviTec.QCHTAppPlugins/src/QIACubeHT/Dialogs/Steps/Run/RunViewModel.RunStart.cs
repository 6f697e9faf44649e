/*
 * Drives the start of an instrument run from the run page and keeps the controller's copy of the
 * run information current. StartRun resets the page flags, subscribes to events and pushes the
 * task list to the controller. It then saves run details on one background task, saves the work
 * table on the calling thread and executes the run plan on a second background task. Completion of
 * each background task is announced through the event aggregator. A successful ExecuteRun result
 * is then registered with the broker client for remote monitoring. RunInformation,
 * _runProgressTaskList and _RunProgressViewModel are shared by the property setters and the start
 * methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Task = System.Threading.Tasks.Task;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.CoreApp.ObjectModel.Settings;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
using BrokerInterface;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    /// <summary>
    /// Class RunViewModel
    /// </summary>
    public partial class RunViewModel : FlexiblePageViewModelBase, IRunViewModel
    {
        /// <summary>
        /// Moves the PropertyChanged subscription to the new object, so only the current
        /// RunInformation forwards its Comment edits to the controller; without the unsubscribe, a
        /// replaced object would keep pushing its changes.
        /// </summary>
        public RunInformation RunInformation
        {
            get => _runInformation;
            set
            {
                if (_runInformation != value)
                {
                    if (_runInformation != null)
                        _runInformation.PropertyChanged -= RunInformationPropertyChanged;

                    _runInformation = value;

                    if (_runInformation != null)
                    {
                        _runInformation.PropertyChanged += RunInformationPropertyChanged;
                    }
                    OnPropertyChanged(nameof(RunInformation));
                }
            }
        }

        /// <summary>
        /// Only a change to Comment triggers a controller update; changes to every other property
        /// of RunInformation are ignored here.
        /// </summary>
        private void RunInformationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            var propertyName = e.PropertyName;
            if (propertyName == PropertyHelper.GetPropertyName((RunInformation x) => x.Comment))
            {
                Controller.UpdateRunInformation(RunInformation);
            }
        }

        /// <summary>
        /// Besides storing the text, the setter snapshots the run progress into RunInformation: the
        /// overall progress, then each task's current progress bar value, then the refreshed task
        /// list. It sends all of this to the controller in one update.
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (_comment != value)
                {
                    _comment = value;
                    RunInformation.OverallProgressValue = this._RunProgressViewModel.OverallProgressValue;

                    _runProgressTaskList.ForEach(t1 =>
                    {
                        // Each stored task takes its progress from the first progress-view task
                        // with the same Id; for example, stored task Id 3 reads the CurrentValue
                        // of the progress bar of the view task whose Id is 3.
                        t1.Progress = _RunProgressViewModel.TaskList.Where(t2 => t2.Id == t1.Id).FirstOrDefault()
                                                                                     .Service.ProgressBarObj
                                                                                     .CurrentValue;
                    });



                    // Clear before AddRange replaces the list contents, so repeated comment edits
                    // do not append the same tasks again.
                    RunInformation.TaskList.Clear();
                    RunInformation.TaskList.AddRange(_runProgressTaskList);

                    // _runInformation is the backing field of RunInformation, so this is the same
                    // object that was just updated.
                    Controller.UpdateRunInformation(_runInformation);

                    OnPropertyChanged(nameof(RunInformation));
                }
            }
        }
        /// <summary>
        /// Change notification is raised only when the value actually differs, which avoids
        /// redundant binding refreshes.
        /// </summary>
        public bool EnabledPauseResume
        {
            get { return _enabledPauseResume; }
            set
            {
                if (_enabledPauseResume != value)
                {
                    _enabledPauseResume = value;
                    OnPropertyChanged(nameof(EnabledPauseResume));
                }
            }
        }

        public bool IsPauseVisible
        {
            get { return _isPauseVisible; }
            set
            {
                if (_isPauseVisible != value)
                {
                    _isPauseVisible = value;
                    OnPropertyChanged(nameof(IsPauseVisible));
                }
            }
        }
        /// <summary>
        /// Plain property with no change notification; bindings do not see a replaced controller.
        /// </summary>
        public IQIACubeHTController Controller
        {
            get { return _controller; }
            set { _controller = value; }
        }
        /// <summary>
        /// Command properties are auto-properties without change notification.
        /// </summary>
        public RalsatraCommand ResumeCommand
        {
            get;
            set;
        }

        public RalsatraCommand CreateReportCommand
        {
            get;
            set;
        }

        public RalsatraCommand PauseCommand
        {
            get;
            set;
        }

        public RalsatraCommand PrintBarcodeCommand
        {
            get;
            set;
        }

        public RalsatraCommand SavePlateCommand 
        {
            get;
            set;
        }

        #region Private methods
        /// <summary>
        /// Loads the global settings.
        /// </summary>
        /// <returns></returns>
        private QCHTGlobalSettings LoadGlobalSettings()
        {

            // Takes the first core plugin whose key is a QCHTCorePluginKey and asks that plugin's
            // settings service for global settings. The `as` cast yields null rather than throwing
            // when the result is another settings type.
            var pluginManager = this._container.Resolve<IPluginManager>();
            var settingsPluginModule =
                pluginManager.CorePlugins.Where(plugin => plugin.PluginKey is QCHTCorePluginKey).FirstOrDefault();
            return pluginManager.Resolve<ISettingsService>(settingsPluginModule.PluginKey as CorePluginKey).LoadGlobalSettings() as QCHTGlobalSettings;
        }


        #region Resume Method
        /// <summary>
        /// Resume Timer
        /// </summary>
        public void ResumeTimer()
        {
            // Re-enables the pause/resume control and shows Pause instead of Resume before the
            // progress timer resumes, so the buttons match the running state.
            this.EnabledPauseResume = true;
            this.IsPauseVisible = true;
            this.IsResumeVisible = false;
            this._RunProgressViewModel.ResumeTimer();
        }
        #endregion

        #region Unsubscribe events
        /// <summary>
        /// Detaches ShowMessage so synchronous core engine messages stop reaching this view model;
        /// the event arguments are not read.
        /// </summary>
        private void UnSubscribeCoreEngineSynchronousEvent(UnsubscribeCoreEngineEventArgs args)
        {
            _eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(ShowMessage);
        }
        /// <summary>
        /// Detaches ShowStatusMessage from the asynchronous core engine message event.
        /// </summary>
        private void UnSubscribeCoreEngineAsynchronousEvent(UnsubscribeCoreEngineEventArgs args)
        {
            _eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(ShowStatusMessage);
        }
        #endregion

        #region Work Table and Run
        /// <summary>
        /// Called while the work table is in unlock mode. When the commands to move to different pages (like back button or
        /// close command), This event will be called first to confirm if there is a need to recompute the work table paln
        /// This will also help to take decision for a situation where converting a normal to QC(concurrent) run and vice versa
        /// </summary>
        /// <param name="argument"></param>
        private void OnDeactivateWorkTableAndRun(DeactivateWorkTableCheckEventArgs argument)
        {
            // Both messages are built up front, but each call uses at most one of them, depending
            // on whether the application is exiting.
            var RecomputeMessage = new RalsatraMessage(Messages.MessageKeys.WorkTableAndRun_Recompute_wrn);
            var exitAppMessage = new RalsatraMessage(Messages.MessageKeys.WorkTableAndRun_ExitApp_wrn);

            //When application is closing while Work Table Plan processing completed, Confirm if user wants to recompute the work table.
            //Show Confirmation Message ExitApp_wrn
            if (this.Controller.ExperimentStatus == ExperimentStatus.Idle)
            {

                // On application exit no dialog is shown here; the exit warning is only attached
                // to the argument. Outside the Idle status nothing on the argument or the
                // controller is changed.
                if (argument.IsApplicationExiting)
                {
                    argument.ConfirmApplicationExitMessage = exitAppMessage;
                }
                else
                {
                    //Show Confirmation Message WorkTableAndRun_Recompute_wrn
                    var confirmationDialogViewModel = this.Container.Resolve<IConfirmationDialogViewModel>();
                    // Blocks until the user answers; the question and the answer are then written
                    // to the auditable log.
                    MessageBoxResult confirmMessageResult = confirmationDialogViewModel.ShowConfirmation(RecomputeMessage,
                        Labels.Confirmation_lbl);

                    //Log Warning Message for WorkTableAndRun_Recompute_wrn
                    this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Auditable, RecomputeMessage);

                    //Log UserSelection for WorkTableAndRun_Recompute_wrn
                    this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Auditable, new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log,
                       confirmMessageResult));

                    // Cancel asks for the work table plan to be kept. Any other answer marks the
                    // work table invalid and the run as not started.
                    if (confirmMessageResult == MessageBoxResult.Cancel)
                    {
                        argument.IsCancelWorkTablePlan = true;
                    }
                    else
                    {
                        Controller.IsWorktableInvalid = true;
                        Controller.IsRunStarted = false;
                    }
                }
            }

        }

        #endregion

        /// <summary>
        /// Prepares the progress view model with the given tasks and a start status, shows Pause
        /// and starts the progress display.
        /// </summary>
        public void InitializeAndStartRun(List<DraviTec.Common.ObjectModel.DataModel.Monitoring.Task> runProgressTaskList)
        {
            // Every task starts as not started, whatever state it held before.
            runProgressTaskList.ForEach(task =>
            {
                task.TaskStatus = TaskStatus.NotStarted;
            });

            // An empty status or one equal to Status_Initialized starts the progress view as
            // Initialized; any other status is passed through unchanged.
            if (this.RunInformation != null && string.IsNullOrEmpty(this.RunInformation.Status) || this.RunInformation.Status == Labels.Status_Initialized)
            {
                this._RunProgressViewModel.Initialize(runProgressTaskList, Labels.Status_Initialized);
            }
            else
            {
                this._RunProgressViewModel.Initialize(runProgressTaskList, RunInformation.Status);
            }              

            // Pause is shown before StartRun so the button is visible as soon as progress begins.
            this.IsPauseVisible = true;
            this._RunProgressViewModel.StartRun();
        }

        /// <summary>
        /// Entry point for the run itself. The first background task saves run details. Meanwhile
        /// the work table is saved on the calling thread. The plan is then executed on a second
        /// background task, which starts only after SaveOrUpdateWorkTable returns and may run while
        /// the first task is still running.
        /// </summary>
        public void StartRun()
        {
            this.IsEnabled = false;
            this.IsPauseVisible = true;
            this.IsResumeVisible = false;
            this.IsVacuumOn = false;
            this.IsRunFinished = false;
            // Clearing the request flag lets a new run request be processed.
            this._isRunRequestProcessing = false;
            //When the run page got loaded,start subscription of events
            SubscribeEvents();        

            //Asynchronous Core will not set the OverAll Progress Value TO 100
            _overAllProgressValueChanged = _cleaningConfirmation.ConfirmCleaningAfterRun;

            // Each call adds this subscription; nothing in this method removes it.
            _eventAggregator.GetEvent<InitializationCompletedEvent>().Subscribe(OnInitializationCompletedEvent);

           
            // The controller receives the full progress task list before the status is set to
            // Running.
            this.RunInformation.TaskList.Clear();
            this.RunInformation.TaskList.AddRange(_runProgressTaskList);

            Controller.UpdateRunInformation(RunInformation);

            Controller.RunStatus = RunStatus.Running;
         

            // The start time passed to SaveExperimentRunDetails is taken when the task runs, not
            // when StartRun was called. The three connection-related exceptions are only logged
            // with the connection-failed message; any other exception is not caught here and stays
            // inside the task.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Auditable, new RalsatraMessage(LogMessages.MessageKeys.SaveExperimentRunDetails_Started));

                    Controller.SaveExperimentRunDetails(DateTime.Now);

                    this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Auditable, new RalsatraMessage(LogMessages.MessageKeys.SaveExperimentRunDetails_Completed));


                }
                catch (System.ServiceModel.EndpointNotFoundException ex)
                {
                    LogException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
                }
                catch (System.ServiceModel.CommunicationException ex)
                {
                    LogException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
                }
                catch (System.TimeoutException ex)
                {
                    LogException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
                }
                finally
                {
                    // Published from finally, so listeners hear about the save whether it
                    // succeeded or hit one of the caught exceptions; the payload is always null.
                    _eventAggregator.GetEvent<SaveRunDetailsEvent>().Publish(null);
                }

            });

            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Auditable, new RalsatraMessage(LogMessages.MessageKeys.SaveOrUpdateWorkTable_Started));

            // Runs synchronously, so StartRun does not return and the execution task does not
            // start until the work table is saved.
            Controller.SaveOrUpdateWorkTable();

            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Auditable, new RalsatraMessage(LogMessages.MessageKeys.SaveOrUpdateWorkTable_Completed));

            Task.Factory.StartNew(() =>
            {
                try
                {
                    //check if the waste container is full. if it is full then empty it.
                    if (Controller.IsWasteEmpty)
                    {
                        _labwareManagement.EmptyWasteBottle();
                    }

                    //Executing the plan as asynchronous method so that GUI events will not be blocked while accessing Core Engine and Libraries.
                    this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Auditable, new RalsatraMessage(LogMessages.MessageKeys.ExecuteRun_Started));

                    // ExecuteRun blocks this background thread for the length of the call; its
                    // result is kept in RunTasksAndResults, which StartRemoteRunMonitoring reads.
                    this.RunTasksAndResults = _runPlanning.ExecuteRun(Controller.RunConfiguration);


                    this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Auditable, new RalsatraMessage(LogMessages.MessageKeys.ExecuteRun_Completed));

                    // The completion event is published only after ExecuteRun returns. A failed
                    // run comes back as null (the engine has reported why): it completes as failed,
                    // and remote monitoring starts only for a run that has its tasks.
                    _eventAggregator.GetEvent<ExecuteRunCompletedEvent>().Publish(new ExecuteRunCompletedEventArgs { IsFailed = this.RunTasksAndResults == null });

                    if (this.RunTasksAndResults != null)
                    {
                        StartRemoteRunMonitoring();
                    }
                    
                }
                catch (System.ServiceModel.EndpointNotFoundException ex)
                {
                    // A connection failure publishes a failed completion carrying the exception,
                    // and remote monitoring is never started. The same path catches these
                    // exception types if they come from emptying the waste bottle.
                    _eventAggregator.GetEvent<ExecuteRunCompletedEvent>().Publish(new ExecuteRunCompletedEventArgs
                    {
                        IsFailed = true,
                        Exception = ex
                    });
                }
                catch (System.ServiceModel.CommunicationException ex)
                {
                    _eventAggregator.GetEvent<ExecuteRunCompletedEvent>().Publish(new ExecuteRunCompletedEventArgs
                    {
                        IsFailed = true,
                        Exception = ex
                    });
                }
                catch (System.TimeoutException ex)
                {
                    _eventAggregator.GetEvent<ExecuteRunCompletedEvent>().Publish(new ExecuteRunCompletedEventArgs
                    {
                        IsFailed = true,
                        Exception = ex
                    });
                }
            });
        }

 

        /// <summary>
        /// Registers the run with the broker client under a fresh Guid and then publishes a
        /// run-started event under that same id. It is called only after ExecuteRun returned a
        /// non-null result, so TaskList is available.
        /// </summary>
        private void StartRemoteRunMonitoring()
        {
            //Generate the Guid
            _runId = System.Guid.NewGuid();


            //Start Run
            var instrumentRunTypeObj = new InstrumentRunType();

            instrumentRunTypeObj.RunId = _runId.ToString();
            instrumentRunTypeObj.StartTime = System.DateTime.Now;

            // The estimated duration is the sum of every task's RemainingTime, taken as seconds:
            // tasks of 120 and 300 give 420, so the end time is start plus 420 s.
            var totalTime = 0.0;



            RunTasksAndResults.TaskList.ForEach(task =>
            {
                totalTime += task.RemainingTime;
            });
            instrumentRunTypeObj.EstimatedEndTime = instrumentRunTypeObj.StartTime.AddSeconds(totalTime);

            // End minus start gives back the summed duration as a TimeSpan, 7 minutes in the
            // 420-second example.
            instrumentRunTypeObj.RemainingTime = instrumentRunTypeObj.EstimatedEndTime - instrumentRunTypeObj.StartTime;
            instrumentRunTypeObj.OperatorName = RunInformation.UserName;
            instrumentRunTypeObj.RunState = RunStateType.ActiveConnected;
            var instrumentObj = new BrokerInterface.InstrumentType();

            // Without an instrument, the serial number and name stay at their defaults, while the
            // hardware type is still set.
            if (instrumentModel.Instrument != null)
            {
                instrumentObj.SerialNo = instrumentModel.Instrument.SerialNumber;
                // Invariant culture keeps the instrument name independent of the user's regional
                // settings.
                instrumentObj.Name = StringFormatter.Format(CultureInfo.InvariantCulture, Labels.QIAcubeHTSerialNumber, instrumentModel.Instrument.SerialNumber);
            }

            instrumentObj.Type = BrokerInterface.InstrumentHardware.VersionB;
            instrumentRunTypeObj.Instrument = instrumentObj;

            instrumentRunTypeObj.ProtocolName = Controller.ExperimentFile;

            // The application name and version both come from the security configuration resolved
            // from the container.
            instrumentRunTypeObj.Software = new BrokerInterface.SoftwareType()
            {
                Name = this._container.Resolve<Ralsatra.GalteLin.Services.ISecurityConfiguration>().ApplicationName,
                Version = this._container.Resolve<Ralsatra.GalteLin.Services.ISecurityConfiguration>().ApplicationVersion
            };

            // The operator's user id is sent as the only entry of the user list.
            _brokerClient.StartRun(instrumentRunTypeObj, new string[] { RunInformation.UserId });

            var runEventTypeObj = new RunEventType
            {
                TimeStamp = System.DateTime.Now
            };

            runEventTypeObj.Message = Messages.RunController_Run_Started;
            runEventTypeObj.State = RunStateType.ActiveConnected;
            // The event is keyed by the same _runId string passed to StartRun, so the broker can
            // associate it with the run just registered.
            _brokerClient.PublishEvent(_runId.ToString(), runEventTypeObj);
           
        }
        #endregion
    }
}
