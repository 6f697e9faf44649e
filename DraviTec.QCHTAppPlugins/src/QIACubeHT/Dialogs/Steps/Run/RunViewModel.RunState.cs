/*
 * Handles the end of a run in the run step's view model: it tears down event subscriptions,
 * reports the run's outcome to the lab broker, records failure details and reacts when the core
 * engine stops. It also exposes bindable state for the run page. When
 * CheckCoreEngineServiceAvailable sees the engine down, it publishes RunFailedEvent, which
 * OnRunFailedEvent uses to snapshot progress into RunInformation. It then shows the error and
 * publishes UnsubscribeEvent, which runs UnSubscribeEvents. That teardown always ends by
 * publishing SavePlateEvent and calling NotifyRunFinished, which reports under LIMSRunID and then
 * clears it. OnViewLoaded adds the core-engine, instrument-status and work-table subscriptions,
 * but only while the view model is active.
 */
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using SavePlateEvent = DraviTec.QCHTAppPlugins.QIACubeHT.Events.SavePlateEvent;
using DraviTec.CoreApp.Infrastructure.ReportGeneration;
using BrokerInterface;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.PlateControls;
using DraviTec.CoreApp.Controls.Resources;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Resources;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Internationalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using System.ServiceModel;
using DataSetError = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using Labels = DraviTec.CoreApp.Infrastructure.Resources.Labels;
    public partial class RunViewModel : FlexiblePageViewModelBase, IRunViewModel
    {

        /// <summary>
        /// Unsubscribe the Events from the action.        
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "CN : required for unsubscribing all the events.")]
        private void UnSubscribeEvents(UnsubscribeEventArguments args)
        {
            // The monitoring calls talk to the core engine through WCF. Only the three
            // connection-related exceptions below are caught and logged; any other exception still
            // runs the finally block and then propagates.
            try
            {
                // With no monitoring proxy, the remote unsubscribe is skipped, but the local
                // cleanup in finally still happens.
                if (_monitoring != null)
                {
                    // Seven message classes are dropped one by one. If a call throws, the classes
                    // after it in this list stay subscribed.
                    _monitoring.Unsubscribe(MessageClass.Share);
                    _monitoring.Unsubscribe(MessageClass.Experimental);
                    _monitoring.Unsubscribe(MessageClass.WarningState);
                    _monitoring.Unsubscribe(MessageClass.SystemState);
                    _monitoring.Unsubscribe(MessageClass.FaultState);
                    _monitoring.Unsubscribe(MessageClass.HostComputerControl);
                    _monitoring.Unsubscribe(MessageClass.Error);
                }

            }
            catch (EndpointNotFoundException ex)
            {
                // Each handler writes the exception to the log, then logs a high-level UI message
                // saying the core engine connection failed.
                GetLogger().Log(RalsatraLogCategory.Exception, ex);
                GetLogger().Log(RalsatraLogLevel.High, RalsatraLogCategory.UI, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                // EndpointNotFoundException derives from CommunicationException, so its catch must
                // stay above this one; C# rejects a catch that an earlier catch already covers.
                GetLogger().Log(RalsatraLogCategory.Exception, ex);
                GetLogger().Log(RalsatraLogLevel.High, RalsatraLogCategory.UI, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                GetLogger().Log(RalsatraLogCategory.Exception, ex);
                GetLogger().Log(RalsatraLogLevel.High, RalsatraLogCategory.UI, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // This sits in finally so the handlers are detached even when the monitoring calls
                // fail. It also detaches UnSubscribeEvents itself, so a later UnsubscribeEvent
                // publish does not run the teardown a second time.
                EventAggregator.GetEvent<UnsubscribeEvent>().Unsubscribe(UnSubscribeEvents);
                EventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(ShowMessage);
                EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(ShowStatusMessage);
                // RunCompletedEvent has two handlers here, EnableSaveFile and OnRunCompleted, and
                // both must be removed.
                EventAggregator.GetEvent<RunCompletedEvent>().Unsubscribe(EnableSaveFile);
                EventAggregator.GetEvent<ProgressBarEvent>().Unsubscribe(UpdateRuntime);
                EventAggregator.GetEvent<RunCompletedEvent>().Unsubscribe(OnRunCompleted);
                EventAggregator.GetEvent<ExecuteRunCompletedEvent>().Unsubscribe(OnCompleteExecuteRun);
                EventAggregator.GetEvent<LiquidStateChangedEvent>().Unsubscribe(OnLiquidStateChanged);
                EventAggregator.GetEvent<LidStateChangedEvent>().Unsubscribe(OnLidStateChanged);
                EventAggregator.GetEvent<ShowCloggingWellDialogCallbackEvent>().Unsubscribe(OnShowCloggingWellDialogCallbackEvent);
                EventAggregator.GetEvent<InitializationCompletedEvent>().Unsubscribe(OnInitializationCompletedEvent);
                EventAggregator.GetEvent<RunFailedEvent>().Unsubscribe(OnRunFailedEvent);

                // The save request is published only after every handler above is detached, and it
                // names the experiment taken from Controller.CurrentRunningExperimentName.
                SavePlateEventArgs savePlateEventArgs;
                savePlateEventArgs = new SavePlateEventArgs { CurrentRunningExperiment = Controller.CurrentRunningExperimentName };
                 EventAggregator.GetEvent<SavePlateEvent>().Publish(savePlateEventArgs);

                // Reporting to the broker comes last, after teardown and the save request.
                NotifyRunFinished();
            }
        }


        /// <summary>
        /// Maps Controller.RunStatus to a message and a broker state, publishes it under the
        /// current LIMSRunID, and finishes the broker run only on success. For example, Stopped
        /// gives the operator-stopped message with state Failed, while Unknown gives the
        /// in-progress message with state Started.
        /// </summary>
        private void NotifyRunFinished()
        {
            RunEventType runEventType = new RunEventType();

            // The timestamp uses local time, not UTC.
            runEventType.TimeStamp = DateTime.Now;

            switch (Controller.RunStatus)
            {
                // An unknown status is reported as still started, not as a terminal state.
                case RunStatus.Unknown:
                    runEventType.Message = Messages.RunController_Run_In_Progress;
                    runEventType.State = RunStateType.Started;
                    break;

                case RunStatus.Aborted:
                    runEventType.Message = Messages.RunController_Run_Stopped_Unknown_Reasons;
                    runEventType.State = RunStateType.Aborted;
                    break;

                case RunStatus.Succeded:
                    runEventType.Message = Messages.RunController_Run_Finished_Successfully;
                    runEventType.State = RunStateType.Succeeded;
                    break;

                case RunStatus.Failed:
                    runEventType.Message = Messages.RunController_Run_Finished_With_Error;
                    runEventType.State = RunStateType.Failed;
                    break;

                // A stop by the operator goes to the broker as Failed, with its own message that
                // tells it apart from a failure with error.
                case RunStatus.Stopped:
                    runEventType.Message = Messages.RunController_Run_Stopped_By_Operator;
                    runEventType.State = RunStateType.Failed;
                    break;

                // Any status not listed above is reported the same way as Aborted.
                default:
                    runEventType.Message = Messages.RunController_Run_Stopped_Unknown_Reasons;
                    runEventType.State = RunStateType.Aborted;
                    break;
            }

            LabBroker.PublishEvent(LIMSRunID.ToString(), runEventType);

            // For every status other than success, only the event is published and FinishRun is
            // not called.
            if (Controller.RunStatus == RunStatus.Succeded)
            {
                LabBroker.FinishRun(LIMSRunID.ToString());
            }

            // The ID is cleared once reporting is done, so this run's ID is not used for later
            // publishes.
            LIMSRunID = Guid.Empty;
        }


        /// <summary>
        /// Snapshots the failed run into RunInformation: completion time, overall progress and each
        /// task's progress at this moment. It hands the snapshot to the Controller. It sets the
        /// _isRunFinished field directly, so no IsRunFinished change notification is raised.
        /// </summary>
        private void OnRunFailedEvent(RunFailedEventArgs r) 
        {
            RunInformation.CompletionTime = DateTime.Now;
            RunInformation.OverallProgressValue = RunProgressViewModel.OverallProgressValue;
            taskDetailsForReport.ForEach(t1 =>
            {
                // Each task is expected to have an entry of the same name in the progress view's
                // task list. The progress copied is that entry's current bar value at the moment
                // of failure.
                t1.Progress =RunProgressViewModel.TaskList.Where(t2 => t2.Name == t1.Name).FirstOrDefault().Service.ProgressBarObj.CurrentValue;
            });
            // The list is cleared before the add, so RunInformation holds only this snapshot and
            // repeated failures do not duplicate tasks.
            RunInformation.TaskList.Clear();
            RunInformation.TaskList.AddRange(taskDetailsForReport);
            Controller.UpdateRunInformation(RunInformation);
            GetLogger().Log(RalsatraLogLevel.Advanced, RalsatraLogCategory.UI, new RalsatraMessage(LogMessages.MessageKeys.RunCompletedMessage));
            _isRunFinished = true;
        }

        /// <summary>
        /// Logs that the core engine is unavailable, closes the busy dialog if it is showing, and
        /// shows an error dialog.
        /// </summary>
        private void CoreEngineUnavailabilityError()
        {
            // A fresh error dialog view model is resolved from the container on each call.
            var errorMessage = Container.Resolve<IErrorDialogViewModel>(); // Resolve for CoreEngine not availablityError
            
            GetLogger().Log(RalsatraLogLevel.High, RalsatraLogCategory.UI, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngineNotAvailable));

            // The type test guards the cast, so a busy dialog that is not a ViewModelBase is left
            // as it is.
            if (BusyDialogViewModel is ViewModelBase && ((ViewModelBase)BusyDialogViewModel).IsActive)
            {
                BusyDialogViewModel.Close();
            }

            // The type test is made on the resolved instance, but the active flag is read from the
            // ErrorDialogViewModel property, so the error is shown only when that dialog is not
            // already active.
            if ((errorMessage is ViewModelBase && !(ErrorDialogViewModel as ViewModelBase).IsActive))
            {
                errorMessage.ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngineNotAvailable), Messages.Error);
            }
        }


        /// <summary>
        /// Reacts to a core engine status check. It acts only when the engine is reported as not
        /// running and _isIonengineErrorEventOccured is false.
        /// </summary>
        private void CheckCoreEngineServiceAvailable(CoreEngineStatusCheckEventArgs args)
        {
            if (!args.IsCoreEngineRunning && !_isIonengineErrorEventOccured)
            {
                // Stops the run clock and shows the run-failed label.
                RunProgressViewModel.StopTimer(Labels.RunProgress_RunFailed_lbl, false);
                // RunFailedEvent must be published before UnsubscribeEvent, because the teardown
                // detaches OnRunFailedEvent and the failure snapshot would otherwise be lost.
                EventAggregator.GetEvent<RunFailedEvent>().Publish(new RunFailedEventArgs());
                // The controller is marked invalid before the error dialog is shown.
                Controller.SetStateToInvalid();
                CoreEngineUnavailabilityError();
                // Publishing with null starts UnSubscribeEvents; that method never reads its
                // argument.
                EventAggregator.GetEvent<UnsubscribeEvent>().Publish(null);
                // Re-enables the page after the failure is handled.
                IsEnabled = true;
            }
        }

        /// <summary>
        /// Prepares the embedded run-progress view model through its IViewModel interface and
        /// activates it when allowed. If this view model is active, it also subscribes to the
        /// work-table, instrument-status and core-engine status events.
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();

            if (((IViewModel)RunProgressViewModel).CanPrepare)
            {
                ((IViewModel)RunProgressViewModel).Prepare(ScopedRegionManager, null, true);
            }

            if ((RunProgressViewModel != null) && RunProgressViewModel.CanActivate)
            {
                RunProgressViewModel.Activate();
            }
            // The three subscriptions are made only while this view model is active.
            if (IsActive)
            {
                EventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Subscribe(OnDeactivateWorkTableAndRun);
                EventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(InstrumentStatusUpdate);
                EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(CheckCoreEngineServiceAvailable);
            }
        }

        /// <summary>
        /// Like most of the properties below, it raises PropertyChanged only when the value
        /// actually changes.
        /// </summary>
        public int RowShapesOutput
        {
            get
            {
                return _rowShapesOutput;
            }
            set
            {
                if (_rowShapesOutput != value)
                {
                    _rowShapesOutput = value;
                    OnPropertyChanged("RowShapesOutput");
                }
            }
        }


        public int ColShapesOutput
        {
            get
            {
                return _colShapesOutput;
            }
            set
            {
                if (_colShapesOutput != value)
                {
                    _colShapesOutput = value;
                    OnPropertyChanged("ColShapesOutput");
                }
            }
        }


        /// <summary>
        /// A null assignment is ignored, so once set, the report output cannot be cleared through
        /// this property.
        /// </summary>
        public WellTargetSummaryTO ReportOutput
        {
            get
            {
                return _reportOutput;
            }
            set
            {
                if (value != null)
                {
                    _reportOutput = value;
                    OnPropertyChanged("ReportOutput");
                }
            }
        }


        public PlateControlForReports PlateControlReports
        {
            get
            {
                return _plateControlForReports;
            }
            set
            {
                if (_plateControlForReports != value)
                {
                    _plateControlForReports = value;
                    OnPropertyChanged("PlateControlReports");
                }
            }
        }


        public bool IsRunCompletedVisible
        {
            get
            {
                return _isRunCompletedVisible;
            }
            set
            {
                if (_isRunCompletedVisible != value)
                {
                    _isRunCompletedVisible = value;
                    OnPropertyChanged("IsRunCompletedVisible");
                }
            }
        }

        /// <summary>
        /// OnRunFailedEvent sets the backing field directly, so bindings are not told of that
        /// change.
        /// </summary>
        public bool IsRunFinished
        {
            get
            {
                return _isRunFinished;
            }
            set
            {
                if (_isRunFinished != value)
                {
                    _isRunFinished = value;
                    OnPropertyChanged("IsRunFinished");
                }
            }
        }

        public bool DisplayCleaningConfirmation
        {
            get
            {
                return _displayCleaningConfirmation;
            }
            set
            {
                if (_displayCleaningConfirmation != value)
                {
                    _displayCleaningConfirmation = value;
                    OnPropertyChanged("DisplayCleaningConfirmation");
                }
            }
        }

        public ReportType SelectedReportType
        {
            get
            {
                return _selectedReportType;
            }
            set
            {
                if (_selectedReportType != value)
                {
                    _selectedReportType = value;
                    OnPropertyChanged("SelectedReportType");
                }
            }
        }

        /// <summary>
        /// Read-only; the progress view model is fixed by the backing field.
        /// </summary>
        public DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog.IRunProgressViewWithClockModel RunProgressViewModel
        {
            get
            {
                return _runProgressViewModel;
            }
        }

        /// <summary>
        /// Exposes the backing list itself, so callers can change its contents.
        /// </summary>
        public List<Task> TaskList
        {
            get
            {
                return _taskList;
            }
        }

        /// <summary>
        /// It stores changes but raises no PropertyChanged, so bindings do not refresh when it is
        /// set.
        /// </summary>
        public RunTasksAndResults RunTasksAndResults
        {
            get
            {
                return _runTasksAndResults;
            }
            set
            {
                if (_runTasksAndResults != value)
                {
                    _runTasksAndResults = value;
                }
            }
        }

        public bool IsInitialized
        {
            get
            {
                return _isInitialized;
            }
            set
            {
                if (_isInitialized != value)
                {
                    _isInitialized = value;
                    OnPropertyChanged("IsInitialized");
                }
            }
        }
        public bool IsResumeVisible
        {
            get
            {
                return _isResumeVisible;
            }
            set
            {
                if (_isResumeVisible != value)
                {
                    _isResumeVisible = value;
                    OnPropertyChanged("IsResumeVisible");
                }
            }
        }
        /// <summary>
        /// It has no equality check and no notification; the value is simply stored.
        /// </summary>
        public bool IsVacuumOn
        {
            get
            {
                return _isVacuumOn;
            }
            set
            {
                _isVacuumOn = value;
            }
        }


        /// <summary>
        /// CheckCoreEngineServiceAvailable sets it to true after a core engine failure.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }
    }
}
