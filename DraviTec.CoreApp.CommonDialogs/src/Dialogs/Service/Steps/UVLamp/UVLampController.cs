/*
 * Runs the UV lamp step of a service dialog as a Stateless state machine. The starting state
 * depends on whether the core engine is running and the instrument is connected. Entering
 * SwitchedOn loads the cleaning duration from the settings plug-in, subscribes to core engine
 * message classes, starts a progress timer and runs the lamp on a background task. The core
 * engine's asynchronous messages drive the rest: a completion message is republished as
 * CloseTaskEvent, whose handler fires Finish or FinishAndShutdown, while lid-open, exception,
 * instrument and core engine status events move the run into failure states. The flags
 * closeApplication, shouldCloseApp and auditTrailMessageRequired are shared across these handlers
 * and decide whether a completion still counts as a normal finish; SubscribeEvents must be called
 * for any of the event handlers to run.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.CoreApp.CommonDialogs.ObjectModel;
    using DraviTec.CoreApp.CommonDialogs.Resources;
    using DraviTec.CoreApp.Infrastructure.BaseClasses;
    using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Events.Service;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.CoreApp.ObjectModel.Plugin;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Stateless;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using Task = System.Threading.Tasks.Task;

    public class UVLampController : WorkflowControllerBase<UVLampState, UVLampTrigger>, IUVLampController
    {
        /// <summary>
        /// Seconds added to the progress timer so it outlasts the lamp run; for a 10 minute
        /// duration the timer gets 615 s while the lamp is asked for 600 s.
        /// </summary>
        private const int GapInSecondsForUVDuration = 15;
        /// <summary>
        /// Cleared by stop, lid-open, instrument loss and core engine loss; CloseApplication only
        /// fires Finish while it is still true, and OnRestartWorkflow sets it back.
        /// </summary>
        private bool closeApplication = true;
        /// <summary>
        /// Lets the lid-open message be acted on once per run: it is cleared after the first one
        /// and set again by OnRestartWorkflow.
        /// </summary>
        private bool auditTrailMessageRequired = true;
        /// <summary>
        /// True only when SwitchedOn was entered through SwitchOnUVLampTillShutdown; it selects
        /// which finish trigger is permitted and whether OnFinished closes the application.
        /// </summary>
        private bool shouldCloseApp = false;
        private bool failByUser = false;
        /// <summary>
        /// Cleaning duration in minutes, filled by SetUVLampDuration and multiplied by 60 wherever
        /// seconds are needed.
        /// </summary>
        private int inputFromUser = 0;
        private ICoreEngineMonitoringProxy UVLampObject;
        /// <summary>
        /// Last instrument state seen by this controller; SubscribeEvents compares it with the
        /// global value to detect a change that happened while unsubscribed.
        /// </summary>
        private InstrumentState instrumentState;
        private IBusyDialogViewModel busyObj;
        private ICoreEngineStatusCheckService coreEngineStatusCheckService;
        private DispatcherTimer applicationCloseTimer;
        private ILogAuditTrailMessageForSystemTestService logAuditTrailMessageForSystemTestService;

        /// <summary>
        /// Services are resolved before InitializeStateMachine because GetInitialState needs the
        /// status check service, and the starting state is chosen only here.
        /// </summary>
        public UVLampController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container)
            : base(eventAggregator, logger, container)
        {
            this.closeApplication = true;
            this.auditTrailMessageRequired = true;
            this.coreEngineStatusCheckService = this.Container.Resolve<ICoreEngineStatusCheckService>();
            this.instrumentState = this.GlobalVariableService.InstrumentState;
            this.UVLampObject = this.Container.Resolve<ICoreEngineMonitoringProxy>();
            this.busyObj = this.Container.Resolve<IBusyDialogViewModel>();
            this.logAuditTrailMessageForSystemTestService = this.Container.Resolve<ILogAuditTrailMessageForSystemTestService>();
            this.InitializeStateMachine();
        }

        /// <summary>
        /// States in which the run counts as not yet started; OnApplicationClose allows closing in
        /// them, and the two failure states appear here as well as in FinalStates.
        /// </summary>
        protected override IEnumerable<UVLampState> InitialStates
        {
            get
            {
                yield return UVLampState.Initial;
                yield return UVLampState.InstrumentDisconnected;
                yield return UVLampState.ConnectionFailure;
            }
        }

        /// <summary>
        /// Neither SwitchedOn nor LidOpen is listed, so OnApplicationClose refuses closing while in
        /// either of them.
        /// </summary>
        protected override IEnumerable<UVLampState> FinalStates
        {
            get
            {
                yield return UVLampState.Finished;
                yield return UVLampState.FinishedAndShuttingDown;
                yield return UVLampState.InstrumentDisconnected;
                yield return UVLampState.ConnectionFailure;
                yield return UVLampState.Error;
                yield return UVLampState.Stopped;
                yield return UVLampState.LidOpenError;
            }
        }

        /// <summary>
        /// shouldCloseApp is not reset here because the entry actions of SwitchedOn set it on every
        /// start.
        /// </summary>
        protected override void OnRestartWorkflow()
        {
            this.failByUser = false;
            this.auditTrailMessageRequired = true;
            this.closeApplication = true;
        }

        /// <summary>
        /// The handlers run only after this call. If the instrument state changed while
        /// unsubscribed, the update was missed, so RestartWorkflow is called to pick up the new
        /// situation.
        /// </summary>
        public override void SubscribeEvents()
        {
            this.EventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumentStateChanged);
            this.EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.OnCoreEngineStatusChanged);
            this.EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Subscribe(this.ShowMessageForAsynchronous);
            this.EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Subscribe(this.OnApplicationClose);

            if (this.GlobalVariableService.InstrumentState != this.instrumentState)
            {
                this.RestartWorkflow();
            }
        }

        public override void UnsubscribeEvents()
        {
            this.EventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumentStateChanged);
            this.EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.OnCoreEngineStatusChanged);
            this.EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(this.ShowMessageForAsynchronous);
            this.EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Unsubscribe(this.OnApplicationClose);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Needed")]
        protected override void InitializeStateMachine()
        {
            // ConnectionFailure or InstrumentDisconnected can be the starting state, which is why
            // they are also listed as initial states.
            var initialState = this.GetInitialState();
            this.WorkflowStateMachine = new StateMachine<UVLampState, UVLampTrigger>(initialState);

            // Clearing the history path here makes each run's recorded path begin at Initial.
            this.WorkflowStateMachine.Configure(UVLampState.Initial)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.HistoryPath.Clear();
                    this.AddToCurrentPath(UVLampState.Initial);
                })
                .Permit(UVLampTrigger.SwitchOnUVLamp, UVLampState.SwitchedOn)
                .Permit(UVLampTrigger.UVLampError, UVLampState.Error)
                .Permit(UVLampTrigger.SwitchOnUVLampTillShutdown, UVLampState.SwitchedOn)
                .Permit(UVLampTrigger.InstrumentDisconnected, UVLampState.InstrumentDisconnected)
                .Permit(UVLampTrigger.ConnectionFailure, UVLampState.ConnectionFailure)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // Both switch-on triggers lead to the same state; each entry action records whether
            // the application should close afterwards, and that flag must be set before
            // StartUVLamp runs.
            this.WorkflowStateMachine.Configure(UVLampState.SwitchedOn)
                .OnEntryFrom(UVLampTrigger.SwitchOnUVLamp, () =>
                {
                    this.LogEntry();
                    this.shouldCloseApp = false;
                    this.AddToCurrentPath(UVLampState.SwitchedOn);
                    this.StartUVLamp();
                })
                .OnEntryFrom(UVLampTrigger.SwitchOnUVLampTillShutdown, () =>
                {
                    this.LogEntry();
                    this.shouldCloseApp = true;
                    this.AddToCurrentPath(UVLampState.SwitchedOn);
                    this.StartUVLamp();
                })
                .PermitIf(UVLampTrigger.Finish, UVLampState.Finished, () => { return !this.shouldCloseApp; })
                .PermitIf(UVLampTrigger.FinishAndShutdown, UVLampState.FinishedAndShuttingDown, () => { return this.shouldCloseApp; })
                .Permit(UVLampTrigger.Stop, UVLampState.Stopped)
                .Permit(UVLampTrigger.InstrumentDisconnected, UVLampState.InstrumentDisconnected)
                .Permit(UVLampTrigger.ConnectionFailure, UVLampState.ConnectionFailure)
                .Permit(UVLampTrigger.UVLampError, UVLampState.Error)
                .Permit(UVLampTrigger.LidOpenError, UVLampState.LidOpenError)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // Reached when the core engine stops running, or chosen as the starting state; it
            // writes the stopped-by-system audit entry.
            this.WorkflowStateMachine.Configure(UVLampState.ConnectionFailure)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFailByUser();
                    this.failByUser = true;
                    this.AddToCurrentPath(UVLampState.ConnectionFailure);
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // The audit entry is written before the log entry; the core engine message classes
            // subscribed in StartUVLamp are released here.
            this.WorkflowStateMachine.Configure(UVLampState.Finished)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFinish();
                    this.LogEntry();
                    this.AddToCurrentPath(UVLampState.Finished);
                    this.UnsubscribeUserInterventionMessage();
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // Same as Finished, but OnFinished then schedules the application close, since
            // shouldCloseApp is true whenever this state is reached.
            this.WorkflowStateMachine.Configure(UVLampState.FinishedAndShuttingDown)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFinish();
                    this.LogEntry();
                    this.AddToCurrentPath(UVLampState.FinishedAndShuttingDown);
                    this.UnsubscribeUserInterventionMessage();
                    this.OnFinished();
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // SwitchOffUVLamp shows a busy dialog; ShowMessageForAsynchronous closes it when the
            // core engine reports that the operation was stopped by the user.
            this.WorkflowStateMachine.Configure(UVLampState.Stopped)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.LogAuditTrailMessageForStop();
                    this.failByUser = true;
                    this.SwitchOffUVLamp();
                    this.AddToCurrentPath(UVLampState.Stopped);
                });

            this.WorkflowStateMachine.Configure(UVLampState.InstrumentDisconnected)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFailByUser();
                    this.failByUser = true;
                    this.LogEntry();
                    this.AddToCurrentPath(UVLampState.InstrumentDisconnected);
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(UVLampState.LidOpen)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(UVLampState.LidOpen);
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // Reached from SwitchedOn when the core engine reports that the lid was opened during
            // the lamp operation.
            this.WorkflowStateMachine.Configure(UVLampState.LidOpenError)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFailByUser();
                    this.LogEntry();
                    this.AddToCurrentPath(UVLampState.LidOpenError);
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // Reached through UVLampError from Initial or SwitchedOn; unlike the other failure
            // states, it writes no audit entry.
            this.WorkflowStateMachine.Configure(UVLampState.Error)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(UVLampState.Error);
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // Stateless does not run OnEntry for the state a machine is created in, so the
            // starting state is added to the path here.
            this.AddToCurrentPath(initialState);
        }

        /// <summary>
        /// The close is delayed: a busy message is shown and a 10 second dispatcher timer is
        /// started, and AppCloseTimer does the actual close on the dispatcher thread.
        /// </summary>
        private void OnFinished()
        {
            if (this.shouldCloseApp)
            {
                this.busyObj.Show(Messages.BusyDialog_UVLamp_CloseApplication);
                this.applicationCloseTimer = new DispatcherTimer();
                this.applicationCloseTimer.Tick += this.AppCloseTimer;
                this.applicationCloseTimer.Interval = TimeSpan.FromSeconds(10);
                this.applicationCloseTimer.Start();
            }
        }

        /// <summary>
        /// The timer is stopped first so it ticks only once; the busy dialog is then closed, the
        /// message classes are released again, and the application-close behaviour for the UV lamp
        /// is invoked.
        /// </summary>
        private void AppCloseTimer(object sender, EventArgs e)
        {
            this.applicationCloseTimer.Stop();
            this.busyObj.Close();
            this.UnsubscribeUserInterventionMessage();
            ApplicationCloseBehavior applicationCloseBehavior = new ApplicationCloseBehavior();
            applicationCloseBehavior.ApplicationCloseOfUVLamp();
        }

        /// <summary>
        /// Disabled, OK and Ready count as connected; any other state, Error for example, makes
        /// InstrumentDisconnected the starting state.
        /// </summary>
        private bool IsInstrumentConnected()
        {
            if (this.GlobalVariableService.InstrumentState == InstrumentState.Disabled
                || this.GlobalVariableService.InstrumentState == InstrumentState.OK ||
                this.GlobalVariableService.InstrumentState == InstrumentState.Ready)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Order matters here. Message classes are subscribed before the lamp starts so its
        /// Finished and Error messages are not missed, and the duration is loaded before the timer
        /// and the lamp call use it. For example, 10 minutes gives a 615 s timer and a 600 s lamp
        /// run. The CloseTaskEvent subscription receives the completion notice that
        /// ShowMessageForAsynchronous publishes.
        /// </summary>
        private void StartUVLamp()
        {
            this.LogAuditTrailMessageForStart();
            this.SubscribeUserInterventionMessage();
            this.SetUVLampDuration();
            this.InitializeProgressTimer((this.inputFromUser * 60) + GapInSecondsForUVDuration, true);
            this.EventAggregator.GetEvent<CloseTaskEvent>().Subscribe(this.CloseApplication);
            // The lamp call runs on a separate task so the entry action returns at once;
            // communication errors are only logged, and no trigger is fired from here.
            new Task(() =>
            {
                ICoreEngineRobotAccessProxy robotAccess = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
                try
                {
                    robotAccess.OperateUVLampForDuration(this.inputFromUser * 60);
                }
                catch (EndpointNotFoundException exception)
                {
                    this.Logger.Log(RalsatraLogCategory.Exception, exception);
                }
                catch (CommunicationException exception)
                {
                    this.Logger.Log(RalsatraLogCategory.Exception, exception);
                }
                catch (TimeoutException exception)
                {
                    this.Logger.Log(RalsatraLogCategory.Exception, exception);
                }
                finally
                {
                    // The robot proxy is closed whether the call succeeded or threw.
                    this.CloseConnection(robotAccess);
                }
            }).Start();
        }

        /// <summary>
        /// Failures are logged and swallowed, so the run continues even if the subscriptions could
        /// not be made.
        /// </summary>
        private void SubscribeUserInterventionMessage()
        {
            try
            {
                this.UVLampObject.Subscribe(MessageClass.UserIntervention);
                this.UVLampObject.Subscribe(MessageClass.Finished);
                this.UVLampObject.Subscribe(MessageClass.Error);
            }
            catch (EndpointNotFoundException exception)
            {
                this.Logger.Log(RalsatraLogCategory.Exception, exception);
            }
            catch (CommunicationException exception)
            {
                this.Logger.Log(RalsatraLogCategory.Exception, exception);
            }
            catch (TimeoutException exception)
            {
                this.Logger.Log(RalsatraLogCategory.Exception, exception);
            }
        }

        /// <summary>
        /// Called from several paths (the finish states, the timer tick, lid-open and
        /// stopped-by-user), so it can run more than once in a run; failures are only logged.
        /// </summary>
        private void UnsubscribeUserInterventionMessage()
        {
            try
            {
                this.UVLampObject.Unsubscribe(MessageClass.UserIntervention);
                this.UVLampObject.Unsubscribe(MessageClass.Error);
                this.UVLampObject.Unsubscribe(MessageClass.Finished);
            }
            catch (EndpointNotFoundException exception)
            {
                this.Logger.Log(RalsatraLogCategory.Exception, exception);
            }
            catch (CommunicationException exception)
            {
                this.Logger.Log(RalsatraLogCategory.Exception, exception);
            }
            catch (TimeoutException exception)
            {
                this.Logger.Log(RalsatraLogCategory.Exception, exception);
            }
        }

        /// <summary>
        /// Reads UVLampCleaningDuration from the global settings of the settings plug-in;
        /// StartUVLamp treats the value as minutes.
        /// </summary>
        private void SetUVLampDuration()
        {
            var coreEnginePluginManager = this.Container.Resolve<IPluginManager>();
            // The settings plug-in, found as the experiment plug-in finds it. If none matches, the
            // next line fails on a null module.
            var corePluginModule = coreEnginePluginManager.CorePlugins.Where(c => c.AvailableInEnvironments.Any(d => d == "Config") && c.Name == "Settings" && c.PluginKey.Instrument == DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT).FirstOrDefault();
            this.inputFromUser = coreEnginePluginManager.Resolve<ISettingsService>(corePluginModule.PluginKey as CorePluginKey).LoadGlobalSettings().UVLampCleaningDuration.Value;
        }

        /// <summary>
        /// The CloseTaskEvent handler is removed before stopping, so a completion notice that
        /// arrives later cannot finish the workflow. The two flags are cleared only if the stop
        /// call returned without an exception.
        /// </summary>
        private void SwitchOffUVLamp()
        {
            ICoreEngineRobotAccessProxy robotAccess = this.Container.Resolve<ICoreEngineRobotAccessProxy>();

            this.busyObj.Show(Messages.Move_Confirmation_msg);
            this.EventAggregator.GetEvent<CloseTaskEvent>().Unsubscribe(this.CloseApplication);
            try
            {
                robotAccess.StopUVLampOperation();
                this.closeApplication = false;
                this.shouldCloseApp = false;
            }
            catch (EndpointNotFoundException exception)
            {
                this.Logger.Log(RalsatraLogCategory.Exception, exception);
            }
            catch (CommunicationException exception)
            {
                this.Logger.Log(RalsatraLogCategory.Exception, exception);
            }
            catch (TimeoutException exception)
            {
                this.Logger.Log(RalsatraLogCategory.Exception, exception);
            }
            finally
            {
                this.CloseConnection(robotAccess);
            }
        }

        /// <summary>
        /// An Error state fires InstrumentDisconnected once, skipping it if already there, and
        /// clears closeApplication after the transition; any other state fires Restart, but only
        /// where the machine permits it.
        /// </summary>
        private void OnInstrumentStateChanged(InstrumentStatusEventArgs obj)
        {
            this.instrumentState = obj.InstrumentState;
            if (obj.InstrumentState == InstrumentState.Error)
            {
                if (this.CurrentState != UVLampState.InstrumentDisconnected && this.WorkflowStateMachine.CanFire(UVLampTrigger.InstrumentDisconnected))
                {
                    this.PerformTransition(UVLampTrigger.InstrumentDisconnected);
                    this.closeApplication = false;
                }
            }
            else
            {
                if (this.WorkflowStateMachine.CanFire(UVLampTrigger.Restart))
                {
                    this.PerformTransition(UVLampTrigger.Restart);
                }
            }
        }

        /// <summary>
        /// The handler removes itself, so each StartUVLamp subscription handles a single
        /// completion. With shouldCloseApp true, FinishAndShutdown is fired unless already in that
        /// state. Otherwise Finish is fired only if closeApplication survived, that is, the run was
        /// not stopped, interrupted by the lid or cut off.
        /// </summary>
        private void CloseApplication(CloseTaskEventArgs args)
        {
            this.EventAggregator.GetEvent<CloseTaskEvent>().Unsubscribe(this.CloseApplication);
            this.CompleteAction();
            if (this.shouldCloseApp)
            {
                if (this.CurrentState != UVLampState.FinishedAndShuttingDown && this.WorkflowStateMachine.CanFire(UVLampTrigger.FinishAndShutdown))
                {
                    this.WorkflowStateMachine.Fire(UVLampTrigger.FinishAndShutdown);
                }
            }
            else
            {
                if (this.closeApplication && this.CurrentState != UVLampState.Finished)
                {
                    this.WorkflowStateMachine.Fire(UVLampTrigger.Finish);
                }
            }
        }

        /// <summary>
        /// The core engine is checked first, so with the core engine down the start is
        /// ConnectionFailure whatever the instrument state.
        /// </summary>
        private UVLampState GetInitialState()
        {
            if (!this.coreEngineStatusCheckService.IsCoreEngineRunning)
            {
                return UVLampState.ConnectionFailure;
            }
            else if (!this.IsInstrumentConnected())
            {
                return UVLampState.InstrumentDisconnected;
            }

            return UVLampState.Initial;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.Logger);
            }
        }

        /// <summary>
        /// closeApplication is cleared before the transition so that a completion arriving later
        /// does not fire Finish. When the core engine is back, RestartWorkflow is called.
        /// </summary>
        private void OnCoreEngineStatusChanged(CoreEngineStatusCheckEventArgs args)
        {
            if (!args.IsCoreEngineRunning)
            {
                this.closeApplication = false;
                if (this.WorkflowStateMachine.CanFire(UVLampTrigger.ConnectionFailure))
                {
                    this.PerformTransition(UVLampTrigger.ConnectionFailure);
                }
            }
            else
            {
                this.RestartWorkflow();
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Needed")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Needed.")]
        private void ShowMessageForAsynchronous(CoreEngineAsynchronousMessageEventArguments args)
        {
            if (args.Message.Message.MessageId == Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_LidOpenDuringUVLampOpertion.Id && this.auditTrailMessageRequired)
            {
                // Fired directly; in the configuration above, LidOpenError is permitted only from
                // SwitchedOn.
                this.WorkflowStateMachine.Fire(UVLampTrigger.LidOpenError);
                try
                {
                    this.UnsubscribeUserInterventionMessage();
                    this.UVLampObject.Unsubscribe(MessageClass.UserIntervention);
                    this.UVLampObject.Unsubscribe(MessageClass.Finished);
                    this.UVLampObject.Unsubscribe(MessageClass.Error);
                }
                catch (EndpointNotFoundException exception)
                {
                    this.Logger.Log(RalsatraLogCategory.Exception, exception);
                }
                catch (CommunicationException exception)
                {
                    this.Logger.Log(RalsatraLogCategory.Exception, exception);
                }
                catch (TimeoutException exception)
                {
                    this.Logger.Log(RalsatraLogCategory.Exception, exception);
                }

                // Clearing these flags makes later lid-open messages ignored and keeps a
                // subsequent completion from finishing or closing the application.
                this.auditTrailMessageRequired = false;
                this.closeApplication = false;
                this.shouldCloseApp = false;
            }
            else if (args.Message.Message.MessageId == Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_UVLampOperationStoppedByUser.Id)
            {
                ViewModelBase viewModel = this.busyObj as ViewModelBase;
                if (viewModel != null && viewModel.IsActive)
                {
                    this.busyObj.Close();
                }

                this.UnsubscribeUserInterventionMessage();
            }

            // These are separate checks rather than else branches, so a completion or exception id
            // is examined whatever the first branch did.
            if (args.Message.Message.MessageId == Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_UVLampCompleted.Id)
            {
                this.EventAggregator.GetEvent<CloseTaskEvent>().Publish(new CloseTaskEventArgs());
            }

            if (args.Message.Message.MessageId == Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_ExceptionOccure.Id)
            {
                this.Logger.Log(RalsatraLogCategory.ExceptionDetails, new Exception(args.Message.Message.ToString()));
                try
                {
                    // Entering InstrumentDisconnected again is skipped, and any exception from
                    // firing the trigger is logged instead of propagating out of the event
                    // handler.
                    if (this.CurrentState != UVLampState.InstrumentDisconnected)
                    {
                        this.WorkflowStateMachine.Fire(UVLampTrigger.InstrumentDisconnected);
                    }
                }
                catch (Exception exception)
                {
                    this.Logger.Log(RalsatraLogCategory.ExceptionDetails, exception, true);
                }
            }
        }

        /// <summary>
        /// Closing is allowed before a run starts and after it ends; while in SwitchedOn, for
        /// example, CannotClose is set to true.
        /// </summary>
        private void OnApplicationClose(CannotCloseApplicationInTestExecutionEventArgs args)
        {
            if (this.IsInFinalState || this.IsInInitialState)
            {
                args.CannotClose = false;
            }
            else
            {
                args.CannotClose = true;
            }
        }

        /// <summary>
        /// Each audit helper logs a system test message with the UV lamp step label; they differ
        /// only in the message key: start, stop, stopped by system and finish.
        /// </summary>
        private void LogAuditTrailMessageForStart()
        {
            var userMessage = new RalsatraMessage(Messages.MessageKeys.SystemTest_Start_AuditTrail_msg, new object[] { Labels.UV_Lamp_StepLabel_lbl });
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(userMessage);
        }

        private void LogAuditTrailMessageForStop()
        {
            var userMessage = new RalsatraMessage(Messages.MessageKeys.SystemTest_Stop_AuditTrail_msg, new object[] { Labels.UV_Lamp_StepLabel_lbl });
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(userMessage);
        }

        /// <summary>
        /// Used by the entry actions of ConnectionFailure, InstrumentDisconnected and LidOpenError.
        /// </summary>
        private void LogAuditTrailMessageForFailByUser()
        {
            var userMessage = new RalsatraMessage(Messages.MessageKeys.SystemTest_StoppedBySystem_AuditTrail_msg, new object[] { Labels.UV_Lamp_StepLabel_lbl });
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(userMessage);
        }

        private void LogAuditTrailMessageForFinish()
        {
            var userMessage = new RalsatraMessage(Messages.MessageKeys.SystemTest_Finish_AuditTrail_msg, new object[] { Labels.UV_Lamp_StepLabel_lbl });
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(userMessage);
        }

        /// <summary>
        /// After the base logging, adds a debug entry naming the current state, so each state entry
        /// appears in the log.
        /// </summary>
        protected override void LogEntry()
        {
            base.LogEntry();
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.Workflow_log, new object[] { this.CurrentState.ToString() });
            this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.ExceptionDetails, message);
        }
    }
}
