/*
 * Runs the loss-of-steps system test as a Stateless state machine. The machine moves from Initial
 * through EmptyWorkTable and a lid check into CheckingStepLoss, then ends in Stopped, Failed,
 * Finished, LidOpenError, InstrumentNotConnected or ConnectionFailed. Entering CheckingStepLoss
 * reads the iteration count from the settings plug-in, subscribes to core engine monitoring
 * messages, starts the test through the maintenance proxy and schedules a progress timer. Results
 * arrive later as event aggregator events: the first system check result can fire Fail or Finish
 * and is archived, a lid-open asynchronous message fires LidOpenError, and instrument or core
 * engine status events fire the connection states. Boolean fields shared by these handlers limit
 * the first result and the first lid message to one action per run, and OnRestartWorkflow resets
 * them.
 */
using Microsoft.Practices.Composite.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Constants;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.Plugin;
using Stateless;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Management;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
    /// <summary>
    /// Controller that implements the state machine of Check Step Loss Step
    /// </summary>
    public partial class CheckStepLossController : WorkflowControllerBase<CheckStepLossState, CheckStepLossTrigger>, ICheckStepLossController
    {
        /// <summary>
        /// Stores the current status of Instrument
        /// </summary>
        private InstrumentState instrumentStatus;

        /// <summary>
        /// Stores the Core Engine status
        /// </summary>
        private ICoreEngineStatusCheckService coreEngineStatusCheckService;

        /// <summary>
        /// Stores System Check Service
        /// </summary>
        private ISystemCheckService systemCheckService;

        /// <summary>
        /// Maximum iterations
        /// </summary>
        private int lossOfStepIterations;

        /// <summary>
        /// Indicates if calling method in suspension present in core engine
        /// </summary>
        private bool isCoreEngineReadytoMove = false;

        /// <summary>
        /// Interface variable to access Core Engine Monitoring Proxy
        /// </summary>
        private ICoreEngineMonitoringProxy monitoringProxy;

        /// <summary>
        /// Flag to indicate if the step loss test is in progress
        /// </summary>
        private bool isExecutionInProgress = false;

        /// <summary>
        /// Flag to warn for step loss fail only once
        /// </summary>
        private bool errorMsgReceived = true;

        /// <summary>
        /// View model of the device busy dialog
        /// </summary>
        private IBusyDialogViewModel busyDialog;

        /// <summary>
        /// Service class to log audit trail message
        /// </summary>
        private ILogAuditTrailMessageForSystemTestService logAuditTrailMessageForSystemTestService;

        /// <summary>
        /// Flag to indicate if the async message is shown
        /// </summary>
        private bool isAsyncMessageShown = true;

        /// <summary>
        /// Property to store result from event
        /// </summary>
        public SystemCheckTestResultEventArgs SystemCheckTestResultEventArgs { get; set; }

        /// <summary>
        /// Gets the initial state information of Step Loss
        /// </summary>
        protected override IEnumerable<CheckStepLossState> InitialStates
        {
            // InstrumentNotConnected and ConnectionFailed are listed here and also among the final
            // states, because GetInitialState can start the machine directly in either of them.
            get
            {
                yield return CheckStepLossState.Initial;
                yield return CheckStepLossState.InstrumentNotConnected;
                yield return CheckStepLossState.ConnectionFailed;
            }
        }

        /// <summary>
        /// Gets the final state information of Step Loss
        /// </summary>
        protected override IEnumerable<CheckStepLossState> FinalStates
        {
            // Every state configured below without outgoing permits appears here: Stopped, Failed,
            // Finished, LidOpenError and both connection states. Once in one of them, no trigger
            // in this class moves the machine on.
            get
            {
                yield return CheckStepLossState.Stopped;
                yield return CheckStepLossState.Failed;
                yield return CheckStepLossState.Finished;
                yield return CheckStepLossState.LidOpenError;
                yield return CheckStepLossState.InstrumentNotConnected;
                yield return CheckStepLossState.ConnectionFailed;
            }
        }

        /// <summary>
        /// Method to restart workflow
        /// </summary>
        protected override void OnRestartWorkflow()
        {
            // Puts the run flags back to their construction values. Stop then does not call the
            // core engine until CheckingStepLoss is entered again, and the next run acts on its
            // first system check result and its first lid-open message.
            this.isCoreEngineReadytoMove = false;
            this.errorMsgReceived = true;
            this.isAsyncMessageShown = true;
        }

        /// <summary>
        /// Method to initialize the state machine
        /// </summary>
        protected override void InitializeStateMachine()
        {
            // The start state depends on live status: ConnectionFailed if the core engine is down,
            // InstrumentNotConnected if the instrument is not connected, otherwise Initial.
            CheckStepLossState startState = this.GetInitialState();
            this.WorkflowStateMachine = new StateMachine<CheckStepLossState, CheckStepLossTrigger>(startState);

            this.WorkflowStateMachine.Configure(CheckStepLossState.Initial)
                  .OnEntry(() =>
                  {
                      this.LogEntry();
                      // Each entry into Initial clears the recorded path, so the history holds
                      // only the current run.
                      this.HistoryPath.Clear();
                      this.AddToCurrentPath(CheckStepLossState.Initial);
                  })
                  .Permit(CheckStepLossTrigger.EmptyWorkTable, CheckStepLossState.EmptyWorkTable)
                  .Permit(CheckStepLossTrigger.ConnectionFailure, CheckStepLossState.ConnectionFailed)
                  .Permit(CheckStepLossTrigger.InstrumentNotConnected, CheckStepLossState.InstrumentNotConnected);

            this.WorkflowStateMachine.Configure(CheckStepLossState.EmptyWorkTable)
                .OnEntry(() =>
                {
                    // A run counts as started here. The start audit message is written, and the
                    // in-progress flag is set that blocks application close until a final state
                    // clears it.
                    this.LogAuditTrailMessageForStart();
                    this.isExecutionInProgress = true;
                    this.LogEntry();
                    this.AddToCurrentPath(CheckStepLossState.EmptyWorkTable);
                })
                .Permit(CheckStepLossTrigger.CheckLidOpen, CheckStepLossState.CheckLidOpen)
                .Permit(CheckStepLossTrigger.CheckStepLoss, CheckStepLossState.CheckingStepLoss)
                .Permit(CheckStepLossTrigger.Stop, CheckStepLossState.Stopped)
                .Permit(CheckStepLossTrigger.ConnectionFailure, CheckStepLossState.ConnectionFailed)
                .Permit(CheckStepLossTrigger.InstrumentNotConnected, CheckStepLossState.InstrumentNotConnected);

            this.WorkflowStateMachine.Configure(CheckStepLossState.CheckLidOpen)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    // This state is transient. Its entry action fires CloseLid or CheckStepLoss at
                    // once, depending on the lid check.
                    this.AddToCurrentPath(CheckStepLossState.CheckLidOpen, true);

                    // Lid is still open
                    if (this.IsLidOpen())
                    {
                        // With the lid open, the machine waits in CloseLid until a CheckStepLoss
                        // or Stop trigger arrives from outside this class.
                        this.PerformTransition(CheckStepLossTrigger.CloseLid);
                    }

                    // Lid is closed
                    else
                    {
                        // IsLidOpen also returns false when the robot access call fails, so a
                        // communication error leads straight to the test.
                        this.PerformTransition(CheckStepLossTrigger.CheckStepLoss);
                    }
                })
                .Permit(CheckStepLossTrigger.CheckStepLoss, CheckStepLossState.CheckingStepLoss)
                .Permit(CheckStepLossTrigger.CloseLid, CheckStepLossState.CloseLid)
                .Permit(CheckStepLossTrigger.Stop, CheckStepLossState.Stopped)
                .Permit(CheckStepLossTrigger.ConnectionFailure, CheckStepLossState.ConnectionFailed)
                .Permit(CheckStepLossTrigger.InstrumentNotConnected, CheckStepLossState.InstrumentNotConnected);

            this.WorkflowStateMachine.Configure(CheckStepLossState.CloseLid)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(CheckStepLossState.CloseLid);
                })
                .Permit(CheckStepLossTrigger.CheckStepLoss, CheckStepLossState.CheckingStepLoss)
                .Permit(CheckStepLossTrigger.Stop, CheckStepLossState.Stopped)
                .Permit(CheckStepLossTrigger.ConnectionFailure, CheckStepLossState.ConnectionFailed)
                .Permit(CheckStepLossTrigger.InstrumentNotConnected, CheckStepLossState.InstrumentNotConnected);

            this.WorkflowStateMachine.Configure(CheckStepLossState.CheckingStepLoss)
                .OnEntry(() =>
                {
                    // The flag is raised before the test starts, so a Stop during the test sends
                    // StopTest to the core engine. It also lets a later successful result fire
                    // Finish.
                    this.LogEntry();
                    this.AddToCurrentPath(CheckStepLossState.CheckingStepLoss);
                    this.isCoreEngineReadytoMove = true;
                    this.CheckingStepLoss();
                })
                .Permit(CheckStepLossTrigger.Stop, CheckStepLossState.Stopped)
                .Permit(CheckStepLossTrigger.Finish, CheckStepLossState.Finished)
                .Permit(CheckStepLossTrigger.Fail, CheckStepLossState.Failed)
                .Permit(CheckStepLossTrigger.LidOpenError, CheckStepLossState.LidOpenError)
                .Permit(CheckStepLossTrigger.ConnectionFailure, CheckStepLossState.ConnectionFailed)
                .Permit(CheckStepLossTrigger.InstrumentNotConnected, CheckStepLossState.InstrumentNotConnected);

            this.WorkflowStateMachine.Configure(CheckStepLossState.Stopped)
                .OnEntry(() =>
                {
                    // StopTest runs after the flag changes and the audit message. It contacts the
                    // core engine only if CheckingStepLoss was entered and no disconnect or lid
                    // message has cleared isCoreEngineReadytoMove since then.
                    this.LogAuditTrailMessageForStop();
                    this.isExecutionInProgress = false;
                    this.LogEntry();
                    this.AddToCurrentPath(CheckStepLossState.Stopped);
                    this.StopTest();
                });

            this.WorkflowStateMachine.Configure(CheckStepLossState.Failed)
                .OnEntry(() =>
                {
                    // Failed, LidOpenError, InstrumentNotConnected and ConnectionFailed all log
                    // the same stopped-by-system audit message. Each of them clears the
                    // in-progress flag.
                    this.LogAuditTrailMessageForFailByUser();
                    this.isExecutionInProgress = false;
                    this.LogEntry();
                    this.AddToCurrentPath(CheckStepLossState.Failed);
                });

            this.WorkflowStateMachine.Configure(CheckStepLossState.Finished)
                .OnEntry(() =>
                {
                    // Only the Finished entry logs the finish audit message. It is reached solely
                    // from CheckingStepLoss through SaveSystemTestResults.
                    this.LogAuditTrailMessageForFinish();
                    this.isExecutionInProgress = false;
                    this.LogEntry();
                    this.AddToCurrentPath(CheckStepLossState.Finished);
                });

            this.WorkflowStateMachine.Configure(CheckStepLossState.LidOpenError)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFailByUser();
                    this.isExecutionInProgress = false;
                    this.LogEntry();
                    this.AddToCurrentPath(CheckStepLossState.LidOpenError);
                });

            this.WorkflowStateMachine.Configure(CheckStepLossState.InstrumentNotConnected)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFailByUser();
                    this.isExecutionInProgress = false;
                    this.LogEntry();
                    this.AddToCurrentPath(CheckStepLossState.InstrumentNotConnected);
                });

            this.WorkflowStateMachine.Configure(CheckStepLossState.ConnectionFailed)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFailByUser();
                    this.isExecutionInProgress = false;
                    this.LogEntry();
                    this.AddToCurrentPath(CheckStepLossState.ConnectionFailed);
                });

            // Stateless runs no entry action for the state passed to its constructor, so the start
            // state is added to the path by hand here.
            this.AddToCurrentPath(startState);
        }

        /// <summary>
        /// Method to perform workflow logic
        /// </summary>
        private void CheckingStepLoss()
        {
            // Monitoring subscriptions are set up before the test is started, so the proxy is
            // registered for result, estimate and asynchronous messages when the test begins. The
            // proxy is kept in a field for SaveSystemTestResults.
            this.SubscribeMonitorMessage();
            double timeRequired = 0;
            // Requires the settings plug-in and a LossOfStepsIterations value. This call is outside
            // the try below, so its exceptions propagate to the caller.
            this.GetStepLossIterations();
            // The proxy is resolved outside the try so the finally block can close it on every
            // path, including the early return on an open lid.
            var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                // check for open lid
                if (this.IsLidOpen())
                {
                    // On an open lid the method returns inside the try. The finally still closes
                    // the proxy, but no test is started and no progress timer is scheduled.
                    this.PerformTransition(CheckStepLossTrigger.LidOpenError);
                    return;
                }

                // If this call throws, timeRequired stays 0. If only LossOfStepsTest throws, the
                // estimate is kept. Either value is still handed to the progress timer below.
                timeRequired = maintenanceProxy.GetEstimatedTimeForSystemCheck(this.lossOfStepIterations, TestConstants.LossOfStepsAxis);

                this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Workflow,
                new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Workflow_Call_log, this.CurrentState.ToString()));
                maintenanceProxy.LossOfStepsTest(this.lossOfStepIterations);
                this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Workflow,
                new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Workflow_CallComplete_log));
                // After a successful start, the value is replaced by iterations times 460,
                // independent of the estimate. For example, 5 iterations give 2300.
                timeRequired = (this.lossOfStepIterations * 460);
            }
            catch (EndpointNotFoundException ex)
            {
                // Each of these catches only logs, so a failed start leaves the machine in
                // CheckingStepLoss. Any further transition then depends on later events.
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (CommunicationException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            finally
            {
                this.CloseConnection(maintenanceProxy);
            }

            // The timer is set up on a started Task, so the entry action returns without waiting
            // for it. The double is truncated to int.
            Task t3 = new Task(() => { this.InitializeProgressTimer((int)timeRequired, true); });
            t3.Start();
        }

        /// <summary>
        /// Method to stop the system tests
        /// </summary>
        private void StopTest()
        {
            // The proxy is resolved even when no stop call follows, and the finally block closes
            // it in every case.
            var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();

            try
            {
                if (this.isCoreEngineReadytoMove)
                {
                    // The busy dialog stays open until SaveSystemTestResults sees the next system
                    // check result and closes it.
                    this.busyDialog.Show(Messages.Move_Confirmation_msg);
                    Ralsatra.ApplicationFramework.Internationalization.RalsatraMessageBase ralsatraMessage = new FixedValueRalsatraMessage("Stop clicked.");
                    this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.User, ralsatraMessage);
                    // The flag is cleared before the remote call, so a result arriving afterwards
                    // does not fire Finish.
                    this.isCoreEngineReadytoMove = false;
                    this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Workflow,
                        new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Workflow_Call_log, this.CurrentState.ToString()));
                    maintenanceProxy.StopTest();
                    this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Workflow,
                        new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Workflow_CallComplete_log));
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (CommunicationException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            finally
            {
                this.CloseConnection(maintenanceProxy);
            }
        }

        /// <summary>
        /// Method to get stepLoss iterations
        /// </summary>
        private void GetStepLossIterations()
        {
            // Runs on every entry into CheckingStepLoss, so a changed LossOfStepsIterations
            // setting takes effect on the next run.
            var pluginManager = this.Container.Resolve<IPluginManager>();
            // The settings plug-in, found as the experiment plug-in finds it. FirstOrDefault returns
            // null when no plugin matches, and the next line then throws a NullReferenceException.
            IPluginModule corePluginInfo = pluginManager.CorePlugins.Where(c => c.AvailableInEnvironments.Any(e => e == "Config") && c.Name == "Settings" && c.PluginKey.Instrument == DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT).FirstOrDefault();
            // The settings service is resolved from the plug-in manager with the plug-in's key
            // cast to CorePluginKey.
            var settingsService = pluginManager.Resolve<ISettingsService>((corePluginInfo.PluginKey) as CorePluginKey);
            var advancesSettings = settingsService.LoadAdvancedSettings();
            // The iteration count is stored in lossOfStepIterations, which CheckingStepLoss uses
            // both for the time estimate and to start the test.
            this.lossOfStepIterations = advancesSettings.LossOfStepsIterations.Value;
        }

        /// <summary>
        /// Subscribe events
        /// </summary>
        public override void SubscribeEvents()
        {
            // These five subscriptions are mirrored one for one in UnsubscribeEvents.
            this.EventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumentStatusChanged);
            this.EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.OnCoreEngineStatusChanged);
            this.EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Subscribe(this.ShowMessageForAsynchronous);
            this.EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Subscribe(this.OnApplicationClose);
            this.EventAggregator.GetEvent<SystemCheckTestResultEvent>().Subscribe(this.SaveSystemTestResults);

            // instrumentStatus holds the last state seen through OnInstrumentStatusChanged. If the
            // global state has changed since then, for example while the controller was
            // unsubscribed, the workflow restarts so it can pick a new start state.
            if (this.GlobalVariableService.InstrumentState != this.instrumentStatus)
            {
                this.RestartWorkflow();
            }
        }

        /// <summary>
        /// Method to subscribe to core engine specific monitoring messages
        /// </summary>
        private void SubscribeMonitorMessage()
        {
            try
            {
                // The resolved proxy is stored in the field that SaveSystemTestResults later uses
                // to drop the result subscription. Connection errors are only logged, and the test
                // start goes ahead regardless.
                this.monitoringProxy = this.Container.Resolve<ICoreEngineMonitoringProxy>();
                this.monitoringProxy.Subscribe(MessageClass.LossOfStep);
                this.monitoringProxy.Subscribe(MessageClass.EstimatedTimeForSystemCheck);
                this.monitoringProxy.Subscribe(MessageClass.AsynchronousMessage);
                this.monitoringProxy.Subscribe(MessageClass.SystemCheckTestResult);
            }
            catch (EndpointNotFoundException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (CommunicationException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
        }

        /// <summary>
        /// Unsubscribe events
        /// </summary>
        public override void UnsubscribeEvents()
        {
            // The base class unsubscribes first, then this class removes its own five handlers and
            // its monitoring subscriptions.
            base.UnsubscribeEvents();
            this.EventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumentStatusChanged);
            this.EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.OnCoreEngineStatusChanged);
            this.EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(this.ShowMessageForAsynchronous);
            this.EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Unsubscribe(this.OnApplicationClose);
            this.EventAggregator.GetEvent<SystemCheckTestResultEvent>().Unsubscribe(this.SaveSystemTestResults);

            // Unsubscribe core engine monitoring Proxy
            try
            {
                // A freshly resolved proxy is used here rather than the stored one, and the field
                // is overwritten with it.
                this.monitoringProxy = this.Container.Resolve<ICoreEngineMonitoringProxy>();
                this.monitoringProxy.Unsubscribe(MessageClass.LossOfStep);
                this.monitoringProxy.Unsubscribe(MessageClass.EstimatedTimeForSystemCheck);
                this.monitoringProxy.Unsubscribe(MessageClass.AsynchronousMessage);
                this.monitoringProxy.Unsubscribe(MessageClass.SystemCheckTestResult);
            }
            catch (EndpointNotFoundException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (CommunicationException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
        }

        /// <summary>
        /// Method to handle instrument status changes
        /// </summary>
        /// <param name="args">Instrument status event arguments</param>
        private void OnInstrumentStatusChanged(InstrumentStatusEventArgs args)
        {
            // The latest state is stored even when no transition follows, so SubscribeEvents can
            // compare it with the global state later.
            this.instrumentStatus = args.InstrumentState;

            if (args.InstrumentState == InstrumentState.NotConnected)
            {
                // A disconnect clears the flag, so the Stop path makes no core engine call and a
                // later result cannot fire Finish.
                this.isCoreEngineReadytoMove = false;

                // CanFire guards the transition. The trigger fires only from the states that
                // permit it, Initial through CheckingStepLoss, and is ignored in any final state.
                if (this.WorkflowStateMachine.CanFire(CheckStepLossTrigger.InstrumentNotConnected))
                {
                    this.PerformTransition(CheckStepLossTrigger.InstrumentNotConnected);
                }
            }
            else
            {
                // Any other instrument state fires Restart only if the current state permits that
                // trigger. Otherwise nothing happens.
                if (this.WorkflowStateMachine.CanFire(CheckStepLossTrigger.Restart))
                {
                    this.PerformTransition(CheckStepLossTrigger.Restart);
                }
            }
        }

        /// <summary>
        /// Method to handle core engine status changes
        /// </summary>
        /// <param name="args">Core engine status changes</param>
        private void OnCoreEngineStatusChanged(CoreEngineStatusCheckEventArgs args)
        {
            // When the core engine stops, the flag is cleared and ConnectionFailed is entered from
            // any state that permits it.
            if (args.IsCoreEngineRunning == false)
            {
                this.isCoreEngineReadytoMove = false;

                if (this.WorkflowStateMachine.CanFire(CheckStepLossTrigger.ConnectionFailure))
                {
                    this.PerformTransition(CheckStepLossTrigger.ConnectionFailure);
                }
            }
            else
            {
                // Any report of a running core engine restarts the workflow, in whatever state the
                // machine is.
                this.RestartWorkflow();
            }
        }

        /// <summary>
        /// Method to get the initial state
        /// </summary>
        /// <returns>Returns initial state</returns>
        private CheckStepLossState GetInitialState()
        {
            // The core engine is checked first, so with both the engine down and the instrument
            // disconnected the start state is ConnectionFailed.
            if (!this.coreEngineStatusCheckService.IsCoreEngineRunning)
            {
                return CheckStepLossState.ConnectionFailed;
            }
            else
            {
                if (this.IsInstrumentConnected() == false)
                {
                    return CheckStepLossState.InstrumentNotConnected;
                }
            }

            return CheckStepLossState.Initial;
        }

        /// <summary>
        /// Check whether instrument is connected or not
        /// </summary>
        /// <returns>True or False</returns>
        private bool IsInstrumentConnected()
        {
            // The instrument state should always be connected for firing events.
            if (this.GlobalVariableService.InstrumentState == InstrumentState.Connected ||
                this.GlobalVariableService.InstrumentState == InstrumentState.Initialized ||
                this.GlobalVariableService.InstrumentState == InstrumentState.CycleActive)
            {
                // Connected, Initialized and CycleActive count as connected. Every other
                // instrument state, NotConnected included, returns false.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to check lid status
        /// </summary>
        /// <returns>Boolean</returns>
        private bool IsLidOpen()
        {
            // The result stays false unless the robot access call succeeds and reports an open
            // lid. A failed call therefore reads as a closed lid.
            bool isLidOpened = false;
            var robotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();

            try
            {
                if (robotAccessProxy.IsLidOpen())
                {
                    isLidOpened = true;
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (CommunicationException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            finally
            {
                // The proxy is closed on every path, including after a logged communication error.
                this.CloseConnection(robotAccessProxy);
            }

            return isLidOpened;
        }

        /// <summary>
        /// Show asynchronous message
        /// </summary>
        /// <param name="args">CoreEngineAsynchronousMessageEventArguments</param>
        private void ShowMessageForAsynchronous(CoreEngineAsynchronousMessageEventArguments args)
        {
            // Only the lid-opened-during-service-task message is handled, and only the first one
            // per run. isAsyncMessageShown is set back to true only by OnRestartWorkflow.
            if (args.Message.Message.MessageId == DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_LidOpenDuringServiceTask.Id
                && this.isAsyncMessageShown)
            {
                this.isAsyncMessageShown = false;
                // From CheckingStepLoss this enters LidOpenError. From other states the trigger is
                // not permitted, and only the flags change.
                if (this.WorkflowStateMachine.CanFire(CheckStepLossTrigger.LidOpenError))
                {
                    this.PerformTransition(CheckStepLossTrigger.LidOpenError);
                }
                // The flag is cleared after the transition attempt, so a later system check result
                // cannot fire Finish.
                this.isCoreEngineReadytoMove = false;
            }
        }

        /// <summary>
        /// Produces instrument status report.
        /// </summary>
        /// <param name="args">Instrument test result</param>
        private void SaveSystemTestResults(SystemCheckTestResultEventArgs args)
        {
            // A busy dialog left open by StopTest is closed on any system check result, including
            // results that arrive after the first one.
            if (this.busyDialog as ViewModelBase != null)
            {
                if ((this.busyDialog as ViewModelBase).IsActive)
                {
                    this.busyDialog.Close();
                    FixedValueRalsatraMessage ralsatraMessage = new FixedValueRalsatraMessage("Move completed.");
                    this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.User, ralsatraMessage);
                }
            }

            // errorMsgReceived starts true and is set false at the end of this block, so only the
            // first result per run is evaluated, archived and unsubscribed. OnRestartWorkflow sets
            // it back to true.
            if (this.errorMsgReceived)
            {
                // Fail needs a failed overall result, an InstrumentState of zero, and a current
                // state other than Failed. Any other combination falls through to the Finish
                // check.
                if (args.TestResult.OverallResult == DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults.TestResultStatus.Failed
                    && args.TestResult.InstrumentState == 0
                    && this.CurrentState != CheckStepLossState.Failed)
                {
                    // CompleteAction runs before the CanFire check, so it runs even when Fail is
                    // not permitted. The result arguments are stored for later readers only when
                    // the transition actually fires.
                    this.CompleteAction();
                    if (this.WorkflowStateMachine.CanFire(CheckStepLossTrigger.Fail))
                    {
                        this.SystemCheckTestResultEventArgs = args;
                        this.PerformTransition(CheckStepLossTrigger.Fail);
                    }
                }
                else if (this.isCoreEngineReadytoMove && args.TestResult.InstrumentState == 0)
                {
                    // Finish fires without a CanFire guard. It is reached only while
                    // isCoreEngineReadytoMove is true, which holds from CheckingStepLoss entry
                    // until Stop, a disconnect or a lid message clears it.
                    this.CompleteAction();
                    this.PerformTransition(CheckStepLossTrigger.Finish);
                }

                // unsubscribe to system check test results to avoid unnecessary messages
                this.monitoringProxy.Unsubscribe(MessageClass.SystemCheckTestResult);

                // Save System Check Test Result to Archive only on final step of system test. 
                this.systemCheckService.SaveSystemCheckTestResults(args.TestResult, DraviTec.CoreApp.CommonDialogs.Resources.Labels.LossOfSteps_SystemTest);
                // The flag is set last, after the result has been archived, whatever the outcome
                // of the transition checks.
                this.errorMsgReceived = false;
            }
        }

        /// <summary>
        /// Method to close the connection for services
        /// </summary>
        /// <param name="proxy">ServiceProxy</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped. Otherwise closing is delegated to ProxyCloseConnection
            // together with this controller's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.Logger);
            }
        }

        /// <summary>
        /// Event to check any test execution related stuff is present
        /// </summary>
        /// <param name="args">CannotCloseApplicationInTestExecutionEventArgs</param>
        private void OnApplicationClose(CannotCloseApplicationInTestExecutionEventArgs args)
        {
            // The close request is refused while a run is active: from EmptyWorkTable entry until
            // any final state is entered.
            args.CannotClose = this.isExecutionInProgress;
        }

        /// <summary>
        /// Method to log start audit trail message
        /// </summary>
        private void LogAuditTrailMessageForStart()
        {
            // Each audit helper builds a localized message from its own key together with the
            // loss-of-steps test label, and passes it to the system test audit service.
            Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage ralsatraMessage = new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Start_AuditTrail_msg, CommonDialogs.Resources.Labels.LossOfSteps_SystemTest);
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(ralsatraMessage);
        }

        /// <summary>
        /// Method to log stop audit trail message
        /// </summary>
        private void LogAuditTrailMessageForStop()
        {
            Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage ralsatraMessage = new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Stop_AuditTrail_msg, CommonDialogs.Resources.Labels.LossOfSteps_SystemTest);
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(ralsatraMessage);
        }

        /// <summary>
        /// Method to log failed audit trail message when the user fails the system test
        /// </summary>
        private void LogAuditTrailMessageForFailByUser()
        {
            // Despite its name, this helper logs the stopped-by-system key. Failed, LidOpenError,
            // InstrumentNotConnected and ConnectionFailed all use it.
            Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage ralsatraMessage = new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(CommonDialogs.Resources.Messages.MessageKeys.SystemTest_StoppedBySystem_AuditTrail_msg, CommonDialogs.Resources.Labels.LossOfSteps_SystemTest);
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(ralsatraMessage);
        }

        /// <summary>
        /// Method to log finish audit trail message
        /// </summary>
        private void LogAuditTrailMessageForFinish()
        {
            Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage ralsatraMessage = new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Finish_AuditTrail_msg, CommonDialogs.Resources.Labels.LossOfSteps_SystemTest);
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(ralsatraMessage);
        }

        /// <summary>
        /// Log the entry state to the log system
        /// </summary>
        protected override void LogEntry()
        {
            // The base entry log runs first. This override then adds a debug line under the user
            // category that holds the current state's name.
            base.LogEntry();
            Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage ralsatraMessage = new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Workflow_log, this.CurrentState.ToString());
            this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.User, ralsatraMessage);
        }
    }
}
