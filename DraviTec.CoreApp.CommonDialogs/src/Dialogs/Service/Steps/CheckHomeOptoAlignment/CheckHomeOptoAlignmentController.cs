/*
 * Runs the home opto alignment system test as a Stateless state machine. The start state depends
 * on live core engine and instrument status. The run moves through EmptyWorkTable and an optional
 * lid check into CheckingHomeOptoAlignment, which subscribes to monitoring messages, sends the
 * command through a maintenance proxy and starts a progress task. Events from the event aggregator
 * then end the run: test results, instrument status, core engine status and asynchronous lid
 * messages fire Finish, Fail, LidOpenError, ConnectionFailure or InstrumentNotConnected. Boolean
 * fields shared between entry actions and handlers decide whether a stop is sent, whether a result
 * is still processed and whether closing the application is blocked. Every proxy resolved for a
 * single call is closed in a finally block through CloseConnection.
 */
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using static DraviTec.CoreApp.CommonDialogs.Resources.LogMessages;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Stateless;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
    public partial class CheckHomeOptoAlignmentController : WorkflowControllerBase<CheckHomeOptoAlignmentState, CheckHomeOptoAlignmentTrigger>, ICheckHomeOptoAlignmentController
    {
        #region Fields

        // number of iteration of the test
        private const int NumberOfIteration = 2;
        /// <summary>
        /// Last instrument state reported by InstrumentStatusEvent, starting as
        /// NotConnectedToHardware. SubscribeEvents restarts the workflow whenever the global
        /// instrument state differs from this cached value.
        /// </summary>
        private InstrumentState m_ApplicationInstrumentStatus = InstrumentState.NotConnectedToHardware;
        /// <summary>
        /// Read only by GetInitialState to decide whether the machine starts in ConnectionFailed.
        /// </summary>
        private ICoreEngineStatusCheckService m_CoreEngineStatusCheckService;
        /// <summary>
        /// Persists the test result, under the home opto alignment label, in SaveSystemTestResults.
        /// </summary>
        private ISystemCheckService m_SystemCheckService;
        /// <summary>
        /// Kept across calls and reused while its channel is Opened, otherwise resolved again from
        /// the container; used to subscribe and unsubscribe the four monitoring message classes.
        /// </summary>
        private ICoreEngineMonitoringProxy m_CoreEngineMonitoringProxy;
        /// <summary>
        /// Set on entering CheckingHomeOptoAlignment. StopTest sends the remote stop only while it
        /// is true, and SaveSystemTestResults needs it to fire Finish. Restart, instrument
        /// disconnect, core engine stop, the asynchronous lid error and StopTest itself clear it.
        /// </summary>
        private bool mIsCheckHomeOptoAlignmentCommandExecuting = false;
        /// <summary>
        /// Busy dialog view.
        /// </summary>
        private IBusyDialogViewModel m_BusyDialogView = null;

        /// <summary>
        /// Audit trail sink shared by the four LogAuditTrailMessageFor methods.
        /// </summary>
        private ILogAuditTrailMessageForSystemTestService m_LogAuditTrail;
        /// <summary>
        /// Gate for SaveSystemTestResults. It is set true only by OnRestartWorkflow and cleared
        /// after one result is saved, so only the first result event after a restart is handled.
        /// </summary>
        private bool m_IsUpdateResultStatus = false;
        /// <summary>
        /// True from EmptyWorkTable entry until any final state is entered; OnApplicationClose
        /// reports it so the application cannot close in the middle of a run.
        /// </summary>
        private bool mIsTestExecuting = false;

        // Used to wait for asynchronous check (open lid during a service task) before to subscribe to core engine monitoring
        private bool m_WaitForAsychronousCheckIfSuccessful = false;

        /// <summary>
        /// Passed with NumberOfIteration to GetEstimatedTimeForSystemCheck to size the progress
        /// bar.
        /// </summary>
        private string m_SystemTestName;

        #endregion

        /// <summary>
        /// Result of the system check test
        /// </summary>
        private SystemCheckTestResultEventArgs systemCheckTestResultEventArgs;
        /// <summary>
        /// Holds the failing result's arguments; set only in SaveSystemTestResults, immediately
        /// before the Fail transition.
        /// </summary>
        public SystemCheckTestResultEventArgs SystemCheckTestResultEventArgs
        {
            get { return systemCheckTestResultEventArgs; }
            set { systemCheckTestResultEventArgs = value; }
        }

        #region Overridden properties

        /// <summary>
        /// Gets the initial stateMachine states allowed to perform successfully the System Check.
        /// </summary>
        protected override IEnumerable<CheckHomeOptoAlignmentState> InitialStates
        {
            // These are exactly the three states GetInitialState can return.
            get
            {
                yield return CheckHomeOptoAlignmentState.Initial;
                yield return CheckHomeOptoAlignmentState.InstrumentNotConnected;
                yield return CheckHomeOptoAlignmentState.ConnectionFailed;

            }
        }

        /// <summary>
        /// Gets terminal states from which the Check Home Opto Alignment workflow shouldn't transition.
        /// </summary>
        protected override IEnumerable<CheckHomeOptoAlignmentState> FinalStates
        {
            // None of these states is configured with a Permit, so once one is entered every
            // CanFire check fails and the guarded handlers below stop transitioning.
            get
            {
                yield return CheckHomeOptoAlignmentState.Stopped;
                yield return CheckHomeOptoAlignmentState.Failed;
                yield return CheckHomeOptoAlignmentState.Finished;
                yield return CheckHomeOptoAlignmentState.LidOpenError;
                yield return CheckHomeOptoAlignmentState.InstrumentNotConnected;
                yield return CheckHomeOptoAlignmentState.ConnectionFailed;
            }
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Performs validations and/or actions after restarting the workflow.
        /// </summary>
        protected override void OnRestartWorkflow()
        {
            // Re-arms the per-run flags: no command is pending, the next result event is processed
            // again, and the asynchronous lid-open message can again move the machine to
            // LidOpenError.
            mIsCheckHomeOptoAlignmentCommandExecuting = false;
            m_IsUpdateResultStatus = true;
            m_WaitForAsychronousCheckIfSuccessful = true;
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Initialize the StateMachine
        /// </summary>
        protected override void InitializeStateMachine()
        {
            // The start state comes from live status, so a workflow created while the core engine
            // is down begins directly in ConnectionFailed without passing through Initial.
            var initialState = GetInitialState();
            WorkflowStateMachine = new StateMachine<CheckHomeOptoAlignmentState, CheckHomeOptoAlignmentTrigger>(initialState);

            //-------------------------------------------------------------------//
            //                             Initial State                         //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.Initial)
            .OnEntry(() =>
            {
                LogEntry();
                // Clearing the history before adding Initial makes each re-entry into Initial
                // start a fresh path.
                HistoryPath.Clear();
                AddToCurrentPath(CheckHomeOptoAlignmentState.Initial);
            })
            .Permit(CheckHomeOptoAlignmentTrigger.EmptyWorkTable, CheckHomeOptoAlignmentState.EmptyWorkTable)
            .Permit(CheckHomeOptoAlignmentTrigger.ConnectionFailure, CheckHomeOptoAlignmentState.ConnectionFailed)
            .Permit(CheckHomeOptoAlignmentTrigger.InstrumentNotConnected, CheckHomeOptoAlignmentState.InstrumentNotConnected);

            //-------------------------------------------------------------------//
            //                             EmptyWorkTable State                  //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.EmptyWorkTable)
            .OnEntry(() =>
            {
                LogEntry();
                AddToCurrentPath(CheckHomeOptoAlignmentState.EmptyWorkTable);
                // The start audit entry and the executing flag are set here, so from
                // EmptyWorkTable onward the application refuses to close until a final state is
                // reached.
                LogAuditTrailMessageForStart();
                mIsTestExecuting = true;
            })
            .Permit(CheckHomeOptoAlignmentTrigger.CheckLidOpen, CheckHomeOptoAlignmentState.CheckLidOpen)
            .Permit(CheckHomeOptoAlignmentTrigger.CheckHomeOptoAlignment, CheckHomeOptoAlignmentState.CheckingHomeOptoAlignment)
            .Permit(CheckHomeOptoAlignmentTrigger.Stop, CheckHomeOptoAlignmentState.Stopped)
            .Permit(CheckHomeOptoAlignmentTrigger.ConnectionFailure, CheckHomeOptoAlignmentState.ConnectionFailed)
            .Permit(CheckHomeOptoAlignmentTrigger.InstrumentNotConnected, CheckHomeOptoAlignmentState.InstrumentNotConnected);

            //-------------------------------------------------------------------//
            //                             CheckLidOpen State                     //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.CheckLidOpen)
            .OnEntry(() =>
            {
                LogEntry();
                AddToCurrentPath(CheckHomeOptoAlignmentState.CheckLidOpen);

                // The branch is taken immediately on entry. An open lid parks the machine in
                // CloseLid, which has no entry transition of its own and waits for an outside
                // CheckHomeOptoAlignment or Stop trigger. IsLidOpen returns false when the query
                // throws, so a failed query continues to the alignment check.
                if (IsLidOpen())
                {
                    PerformTransition(CheckHomeOptoAlignmentTrigger.CloseLid);
                }
                else
                {
                    PerformTransition(CheckHomeOptoAlignmentTrigger.CheckHomeOptoAlignment);
                }
            })
            .Permit(CheckHomeOptoAlignmentTrigger.CheckHomeOptoAlignment, CheckHomeOptoAlignmentState.CheckingHomeOptoAlignment)
            .Permit(CheckHomeOptoAlignmentTrigger.CloseLid, CheckHomeOptoAlignmentState.CloseLid)
            .Permit(CheckHomeOptoAlignmentTrigger.Stop, CheckHomeOptoAlignmentState.Stopped)
            .Permit(CheckHomeOptoAlignmentTrigger.ConnectionFailure, CheckHomeOptoAlignmentState.ConnectionFailed)
            .Permit(CheckHomeOptoAlignmentTrigger.InstrumentNotConnected, CheckHomeOptoAlignmentState.InstrumentNotConnected);

            //-------------------------------------------------------------------//
            //                             CloseLid State                        //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.CloseLid)
            .OnEntry(() =>
            {
                LogEntry();
                // CloseLid only records itself; leaving it needs a trigger fired from outside this
                // state's entry action.
                AddToCurrentPath(CheckHomeOptoAlignmentState.CloseLid);
            })
            .Permit(CheckHomeOptoAlignmentTrigger.CheckHomeOptoAlignment, CheckHomeOptoAlignmentState.CheckingHomeOptoAlignment)
            .Permit(CheckHomeOptoAlignmentTrigger.Stop, CheckHomeOptoAlignmentState.Stopped)
            .Permit(CheckHomeOptoAlignmentTrigger.ConnectionFailure, CheckHomeOptoAlignmentState.ConnectionFailed)
            .Permit(CheckHomeOptoAlignmentTrigger.InstrumentNotConnected, CheckHomeOptoAlignmentState.InstrumentNotConnected);

            //-------------------------------------------------------------------//
            //                             CheckingHomeOptoAlignment State          //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.CheckingHomeOptoAlignment)
            .OnEntry(() =>
            {
                LogEntry();
                AddToCurrentPath(CheckHomeOptoAlignmentState.CheckingHomeOptoAlignment);
                // The flag is raised before the command is sent, so a Stop arriving while the
                // command runs still reaches the instrument through StopTest.
                mIsCheckHomeOptoAlignmentCommandExecuting = true;
                CheckingHomeOptoAlignment();
            })
            .Permit(CheckHomeOptoAlignmentTrigger.Stop, CheckHomeOptoAlignmentState.Stopped)
            .Permit(CheckHomeOptoAlignmentTrigger.Finish, CheckHomeOptoAlignmentState.Finished)
            .Permit(CheckHomeOptoAlignmentTrigger.Fail, CheckHomeOptoAlignmentState.Failed)
            .Permit(CheckHomeOptoAlignmentTrigger.LidOpenError, CheckHomeOptoAlignmentState.LidOpenError)
            .Permit(CheckHomeOptoAlignmentTrigger.ConnectionFailure, CheckHomeOptoAlignmentState.ConnectionFailed)
            .Permit(CheckHomeOptoAlignmentTrigger.InstrumentNotConnected, CheckHomeOptoAlignmentState.InstrumentNotConnected); ;

            //-------------------------------------------------------------------//
            //                             Stopped State                         //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.Stopped)
            .OnEntry(() =>
            {
                LogEntry();
                AddToCurrentPath(CheckHomeOptoAlignmentState.Stopped);
                // The audit entry and the executing flag are handled before StopTest. StopTest
                // sends the remote stop only when the machine came from CheckingHomeOptoAlignment
                // with the command flag still set.
                LogAuditTrailMessageForStop();
                mIsTestExecuting = false;
                StopTest();
            });

            //-------------------------------------------------------------------//
            //                             Failed State                          //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.Failed)
            .OnEntry(() =>
            {
                LogEntry();
                AddToCurrentPath(CheckHomeOptoAlignmentState.Failed);
                // Failed, LidOpenError, InstrumentNotConnected and ConnectionFailed all write the
                // same stopped-by-system audit entry and clear the executing flag.
                LogAuditTrailMessageForFailByUser();
                mIsTestExecuting = false;
            });

            //-------------------------------------------------------------------//
            //                             Finished State                        //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.Finished)
            .OnEntry(() =>
            {
                LogEntry();
                AddToCurrentPath(CheckHomeOptoAlignmentState.Finished);
                // Only Finished writes the finish audit entry.
                LogAuditTrailMessageForFinish();
                mIsTestExecuting = false;
            });

            //-------------------------------------------------------------------//
            //                             LidOpenError State                    //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.LidOpenError)
            .OnEntry(() =>
            {
                LogEntry();
                AddToCurrentPath(CheckHomeOptoAlignmentState.LidOpenError);
                // Reached either from the lid check inside CheckingHomeOptoAlignment or from the
                // asynchronous lid message handler.
                LogAuditTrailMessageForFailByUser();
                mIsTestExecuting = false;
            });

            //-------------------------------------------------------------------//
            //                             InstrumentNotConnected State          //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.InstrumentNotConnected)
            .OnEntry(() =>
            {
                LogEntry();
                AddToCurrentPath(CheckHomeOptoAlignmentState.InstrumentNotConnected);
                LogAuditTrailMessageForFailByUser();
                mIsTestExecuting = false;
            });

            //-------------------------------------------------------------------//
            //                             ConnectionFailed State                //
            //-------------------------------------------------------------------//
            WorkflowStateMachine.Configure(CheckHomeOptoAlignmentState.ConnectionFailed)
            .OnEntry(() =>
            {
                LogEntry();
                AddToCurrentPath(CheckHomeOptoAlignmentState.ConnectionFailed);
                LogAuditTrailMessageForFailByUser();
                mIsTestExecuting = false;
            });

            // Stateless does not run OnEntry for the state given to the constructor, so the
            // initial state is recorded in the path here. Its entry logging and audit actions do
            // not run.
            AddToCurrentPath(initialState);
        }

        #region Private Methods

        /// <summary>
        /// Wrapper to invoke the core engine CheckHomeOptoAlignment() method.
        /// Calls the core engine CheckHomeOptoAlignment() method.
        /// </summary>
        private void CheckingHomeOptoAlignment()
        {
            // Monitoring subscriptions are made before the command is sent, so axis, error, sensor
            // and info messages from this run are received.
            SubscribeMonitorMessage();

            // Stays 0 if the estimate call throws. It is truncated to int for the progress task
            // started after the try block, so an estimate of 95.7 becomes 95.
            double timeRequired = 0;

            // get the configured time estimated for system check
            var proxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                // The lid is checked again right before sending the command, because it may have
                // been opened while waiting in CloseLid. The early return still runs the finally
                // that closes the proxy, but skips the progress task.
                if (IsLidOpen())
                {
                    PerformTransition(CheckHomeOptoAlignmentTrigger.LidOpenError);
                    return;
                }
                else
                {
                    // The estimate comes first, so if the remote call fails the command is never
                    // sent. The catch blocks only log, so the progress task still starts
                    // afterwards.
                    timeRequired = proxy.GetEstimatedTimeForSystemCheck(NumberOfIteration, m_SystemTestName);

                    // Logs the current state name before the remote call, matching the pair of
                    // call and call-complete entries written in StopTest.
                    Logger.Log(RalsatraLogLevel.ERROR, RalsatraLogCategory.DATA_ACCESS, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Workflow_Call_log, CurrentState.ToString()));
                    proxy.CheckHomeOptoAlignment();
                }
            }
            catch (EndpointNotFoundException exp)
            {
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            catch (CommunicationException exp)
            {
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            catch (TimeoutException exp)
            {
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            finally
            {
                // The maintenance proxy is resolved per call and closed here on every path,
                // including the lid-open return.
                CloseConnection(proxy);
            }


            // start Progress Bar
            new Task(() => InitializeProgressForConnectionCheck((int)timeRequired, true)).Start();
        }

        #endregion

        /// <summary>
        /// Cancel the command
        /// </summary>
        private void StopTest()
        {
            // The proxy is resolved and closed even when no command is running, in which case
            // nothing is sent.
            var proxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                if (mIsCheckHomeOptoAlignmentCommandExecuting)
                {
                    // The busy dialog stays open until OnCoreEngineStatusChanged or
                    // SaveSystemTestResults finds it active and closes it.
                    m_BusyDialogView.Show(DraviTec.CoreApp.CommonDialogs.Resources.Messages.Move_Confirmation_msg);
                    FixedValueRalsatraMessage logMessage = new FixedValueRalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.SystemTest_StopBusyMessage_msg);
                    Logger.Log(RalsatraLogLevel.ERROR, RalsatraLogCategory.UI, logMessage);

                    // Clearing the flag before the remote call means a repeated StopTest will not
                    // resend the stop, even if this call throws.
                    mIsCheckHomeOptoAlignmentCommandExecuting = false;
                    Logger.Log(RalsatraLogLevel.ERROR, RalsatraLogCategory.DATA_ACCESS, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Workflow_Call_log, CurrentState.ToString()));
                    proxy.StopTest();
                    Logger.Log(RalsatraLogLevel.ERROR, RalsatraLogCategory.DATA_ACCESS, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Workflow_CallComplete_log));
                }
            }
            catch (EndpointNotFoundException exp)
            {
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            catch (CommunicationException exp)
            {
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            catch (TimeoutException exp)
            {
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            finally
            {
                CloseConnection(proxy);
            }
        }
        #endregion

        #region IWorkflowController
        /// <summary>
        /// Subscribe Event
        /// </summary>
        public override void SubscribeEvents()
        {
            // Only the asynchronous message handler is marshalled to the UI thread; the other five
            // handlers use the event's default thread option.
            EventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(OnInstrumentStatusChanged);
            EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(OnCoreEngineStatusChanged);
            EventAggregator.GetEvent<SystemCheckProgressBarValueChangedEvent>().Subscribe(ProgressBarValueChanged);
            EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Subscribe(ShowMessageForAsynchronous, ThreadOption.UIThread);
            EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Subscribe(OnApplicationClose);
            EventAggregator.GetEvent<SystemCheckTestResultEvent>().Subscribe(SaveSystemTestResults);
            // Catches an instrument state change that happened while unsubscribed. With the cached
            // value at its NotConnectedToHardware default, any other global state triggers a
            // restart on the first subscribe.
            if (GlobalVariableService.InstrumentState != m_ApplicationInstrumentStatus)
            {
                RestartWorkflow();
            }
        }

        /// <summary>
        /// Subscribe core engine to messages
        /// </summary>
        private void SubscribeMonitorMessage()
        {
            // Subscribe to receive axis, error, sensor and information monitoring messages.
            try
            {
                // A missing or non-Opened proxy, for example a faulted one, is replaced before
                // subscribing. The catch blocks below only log, so the workflow continues without
                // monitoring if subscribing fails.
                if (m_CoreEngineMonitoringProxy == null || m_CoreEngineMonitoringProxy.State != CommunicationState.Opened)
                {
                    m_CoreEngineMonitoringProxy = Container.Resolve<ICoreEngineMonitoringProxy>();
                }
                m_CoreEngineMonitoringProxy.Subscribe(MessageClass.SubscribeAxis);
                m_CoreEngineMonitoringProxy.Subscribe(MessageClass.SubscribeErrArgInfo);
                m_CoreEngineMonitoringProxy.Subscribe(MessageClass.SubscribeSensor);
                m_CoreEngineMonitoringProxy.Subscribe(MessageClass.SubscribeInfo);
            }
            catch (EndpointNotFoundException exp)
            {
                // Case new proxy convert attempt when app is closed
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            catch (CommunicationException exp)
            {
                // Case new proxy convert attempt when app is closed
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            catch (TimeoutException exp)
            {
                // Case new proxy convert attempt when app is closed
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
        }

        /// <summary>
        /// Unsubscribe Events
        /// </summary>
        public override void UnsubscribeEvents()
        {
            // The six aggregator unsubscriptions mirror SubscribeEvents one for one; the
            // ShowMessageForAsynchronous handler is removed without a thread option.
            base.UnsubscribeEvents();
            EventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(OnInstrumentStatusChanged);
            EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(OnCoreEngineStatusChanged);
            EventAggregator.GetEvent<SystemCheckProgressBarValueChangedEvent>().Unsubscribe(ProgressBarValueChanged);
            EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(ShowMessageForAsynchronous);
            EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Unsubscribe(OnApplicationClose);
            EventAggregator.GetEvent<SystemCheckTestResultEvent>().Unsubscribe(SaveSystemTestResults);

            // Unsubscribe to stop receiving axis, error, sensor and information messages.
            try
            {
                // A fresh proxy may be resolved here just to unsubscribe; it is kept in the field
                // and not closed by this method.
                if (m_CoreEngineMonitoringProxy == null || m_CoreEngineMonitoringProxy.State != CommunicationState.Opened)
                {
                    m_CoreEngineMonitoringProxy = Container.Resolve<ICoreEngineMonitoringProxy>();
                }
                m_CoreEngineMonitoringProxy.Unsubscribe(MessageClass.SubscribeAxis);
                m_CoreEngineMonitoringProxy.Unsubscribe(MessageClass.SubscribeErrArgInfo);
                m_CoreEngineMonitoringProxy.Unsubscribe(MessageClass.SubscribeSensor);
                m_CoreEngineMonitoringProxy.Unsubscribe(MessageClass.SubscribeInfo);
            }
            catch (EndpointNotFoundException exp)
            {
                // Case new proxy convert attempt when app is closed
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            catch (CommunicationException exp)
            {
                // Case new proxy convert attempt when app is closed
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            catch (TimeoutException exp)
            {
                // Case new proxy convert attempt when app is closed
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
        }

        /// <summary>
        /// Called When Instrument State Changed
        /// </summary>
        /// <param name="args">InstrumentStatusEventArgs</param>
        private void OnInstrumentStatusChanged(InstrumentStatusEventArgs args)
        {
            // Cached first so that SubscribeEvents can later detect a change made while
            // unsubscribed.
            m_ApplicationInstrumentStatus = args.InstrumentState;

            // Only a hardware disconnect acts. The CanFire guard makes the event a no-op in any
            // final state, since those permit no triggers.
            if ((args.InstrumentState == InstrumentState.NotConnectedToHardware))
            {
                mIsCheckHomeOptoAlignmentCommandExecuting = false;
                if (WorkflowStateMachine.CanFire(CheckHomeOptoAlignmentTrigger.InstrumentNotConnected))
                {
                    PerformTransition(CheckHomeOptoAlignmentTrigger.InstrumentNotConnected);
                }
            }
        }

        /// <summary>
        /// Called when the State of core engine Changed.
        /// </summary>
        /// <param name="args">The CoreEngineStatusCheckEventArgs.</param>
        private void OnCoreEngineStatusChanged(CoreEngineStatusCheckEventArgs args)
        {
            // Any core engine status event closes the busy dialog that StopTest may have left
            // open, whether the engine is running or not.
            var viewModel = m_BusyDialogView as Ralsatra.ApplicationFramework.Presentation.MVVM.ViewModelBase;
            if (viewModel != null && viewModel.IsActive)
            {
                m_BusyDialogView.Close();
                FixedValueRalsatraMessage logMessage = new FixedValueRalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.CoreEngine_Stopped_StopBusyMessage_msg);
                Logger.Log(RalsatraLogLevel.ERROR, RalsatraLogCategory.UI, logMessage);
            }
            // A stopped engine moves any non-final state to ConnectionFailed. Every event
            // reporting the engine as running restarts the workflow, not only a change from
            // stopped to running.
            if (!args.IsCoreEngineRunning)
            {
                mIsCheckHomeOptoAlignmentCommandExecuting = false;
                if (WorkflowStateMachine.CanFire(CheckHomeOptoAlignmentTrigger.ConnectionFailure))
                {
                    PerformTransition(CheckHomeOptoAlignmentTrigger.ConnectionFailure);
                }
            }
            else
            {
                RestartWorkflow();
            }
        }

        /// <summary>
        /// Gets the initial state
        /// </summary>
        /// <returns>Returns initial state</returns>
        private CheckHomeOptoAlignmentState GetInitialState()
        {
            // The core engine check comes first, so when the engine is down and the instrument is
            // disconnected, the result is ConnectionFailed.
            if (!m_CoreEngineStatusCheckService.IsCoreEngineRunning)
            {
                return CheckHomeOptoAlignmentState.ConnectionFailed;
            }
            if (!IsInstrumentConnected())
            {
                return CheckHomeOptoAlignmentState.InstrumentNotConnected;
            }
            return CheckHomeOptoAlignmentState.Initial;

        }

        /// <summary>
        /// Determine if the instrument hardware is connected
        /// </summary>
        /// <returns>HardwareConnected or not</returns>
        private bool IsInstrumentConnected()
        {
            // Only these three InstrumentState values count as connected; every other value
            // returns false.
            if (GlobalVariableService.InstrumentState == InstrumentState.NotInitialized ||
                GlobalVariableService.InstrumentState == InstrumentState.Initialized ||
                GlobalVariableService.InstrumentState == InstrumentState.Stopping)
            {
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Determine if the lid is open
        /// </summary>
        /// <returns>Lid open or not</returns>
        private bool IsLidOpen()
        {
            // Stays false when the remote query throws, so an unreachable lid sensor reads as a
            // closed lid.
            bool isLidOpen = false;
            var proxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
            try
            {
                if (proxy.IsLidOpen())
                {
                    isLidOpen = true;
                }
            }
            catch (EndpointNotFoundException exp)
            {
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            catch (CommunicationException exp)
            {
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            catch (TimeoutException exp)
            {
                Logger.Log(RalsatraLogCategory.DATA_ACCESS, exp);
            }
            finally
            {
                CloseConnection(proxy);
            }
            return isLidOpen;
        }

        /// <summary>
        /// Handle the asynchronous lid open message
        /// </summary>
        /// <param name="args">Event Arguments</param>
        private void ShowMessageForAsynchronous(CoreEngineAsynchronousMessageEventArguments args)
        {
            // The message must match the lid-open-during-service-task id, and the wait flag must
            // be set. The flag starts false and is set only by OnRestartWorkflow, so the message
            // is ignored before the first restart.
            if (args.Message.Message.MessageId == DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_LidOpenDuringServiceTask.Id
                && m_WaitForAsychronousCheckIfSuccessful)
            {
                if (WorkflowStateMachine.CanFire(CheckHomeOptoAlignmentTrigger.LidOpenError))
                {
                    // The flag is cleared before the transition, so repeated lid messages are
                    // ignored until the next restart re-arms it.
                    m_WaitForAsychronousCheckIfSuccessful = false;
                    PerformTransition((CheckHomeOptoAlignmentTrigger.LidOpenError));
                    mIsCheckHomeOptoAlignmentCommandExecuting = false;
                }
            }
        }

        /// <summary>
        /// Save the system test results
        /// </summary>
        /// <param name="args">Event Arguments</param>
        private void SaveSystemTestResults(SystemCheckTestResultEventArgs args)
        {
            // Any result event closes an active busy dialog first, even when the result itself is
            // then ignored by the gate below.
            var viewModel = m_BusyDialogView as Ralsatra.ApplicationFramework.Presentation.MVVM.ViewModelBase;
            if (viewModel != null && viewModel.IsActive)
            {
                m_BusyDialogView.Close();
                FixedValueRalsatraMessage logMessage = new FixedValueRalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.CoreEngine_Stopped_StopBusyMessage_msg);
                Logger.Log(RalsatraLogLevel.ERROR, RalsatraLogCategory.UI, logMessage);
            }
            // Trace: a Fail result with instrument state Idle, in CheckingHomeOptoAlignment,
            // stores the args and fires Fail. A Pass result with Idle while the command flag is
            // set fires Finish. A result with any non-Idle instrument state transitions nowhere,
            // but is still saved and still closes the gate.
            if (m_IsUpdateResultStatus)
            {
                // TestResult.InstrumentState is an int, hence the cast of Idle. The Failed-state
                // check stops a second failing result from running CompleteAction again.
                if (args.TestResult.OverallResult == TestResultStatus.Fail && args.TestResult.InstrumentState == (int)InstrumentState.Idle
                    && (CurrentState != CheckHomeOptoAlignmentState.Failed))
                {
                    CompleteAction();
                    if (WorkflowStateMachine.CanFire(CheckHomeOptoAlignmentTrigger.Fail))
                    {
                        this.SystemCheckTestResultEventArgs = args;
                        PerformTransition(CheckHomeOptoAlignmentTrigger.Fail);
                    }
                }
                else if (mIsCheckHomeOptoAlignmentCommandExecuting && (args.TestResult.InstrumentState == (int)InstrumentState.Idle))
                {
                    CompleteAction();
                    if (WorkflowStateMachine.CanFire(CheckHomeOptoAlignmentTrigger.Finish))
                    {
                        PerformTransition(CheckHomeOptoAlignmentTrigger.Finish);
                    }
                }

                // Saving happens whichever branch ran, before the gate is closed.
                m_SystemCheckService.SaveSystemCheckTestResults(args.TestResult, DraviTec.CoreApp.CommonDialogs.Resources.Labels.HomeOptoAlignment_SystemTest);

                // Once result was saved we can ignore next results events
                m_IsUpdateResultStatus = false;
            }
        }

        /// <summary>
        /// Closes the proxy connection, aborting it when closing fails.
        /// </summary>
        /// <param name="proxy"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "JD: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            try
            {
                // Any exception while closing is logged and the proxy is aborted, so its channel
                // is not left half open.
                Infrastructure.Utility.ProxyCloseConnection.CloseConnection(proxy, Logger);
            }
            catch (Exception ex)
            {
                Logger.Log(RalsatraLogCategory.UI, ex);
                proxy.Abort();
            }
        }

        /// <summary>
        /// Called when Close Indication has been received from MainView
        /// </summary>
        /// <param name="args">Event Parameters</param>
        private void OnApplicationClose(CannotCloseApplicationInTestExecutionEventArgs args)
        {
            // Setting CannotClose from the executing flag blocks closing the application from
            // EmptyWorkTable entry until any final state.
            args.CannotClose = mIsTestExecuting;
        }

        /// <summary>
        /// Audit trail start message.
        /// </summary>
        private void LogAuditTrailMessageForStart()
        {
            // Each audit method pairs its message key with the same home opto alignment test
            // label.
            RalsatraMessage logMessage = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Start_AuditTrail_msg, DraviTec.CoreApp.CommonDialogs.Resources.Labels.HomeOptoAlignment_SystemTest);
            m_LogAuditTrail.LogSystemTestMessage(logMessage);
        }

        /// <summary>
        /// Audit trail stop message.
        /// </summary>
        private void LogAuditTrailMessageForStop()
        {
            // Written only on entry to Stopped.
            RalsatraMessage logMessage = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Stop_AuditTrail_msg, DraviTec.CoreApp.CommonDialogs.Resources.Labels.HomeOptoAlignment_SystemTest);
            m_LogAuditTrail.LogSystemTestMessage(logMessage);
        }

        /// <summary>
        /// Audit trail fail message.
        /// </summary>
        private void LogAuditTrailMessageForFailByUser()
        {
            // Shared by the Failed, LidOpenError, InstrumentNotConnected and ConnectionFailed
            // entry actions.
            RalsatraMessage logMessage = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_StoppedBySystem_AuditTrail_msg, DraviTec.CoreApp.CommonDialogs.Resources.Labels.HomeOptoAlignment_SystemTest);
            m_LogAuditTrail.LogSystemTestMessage(logMessage);
        }

        /// <summary>
        /// Audit trail finish message.
        /// </summary>
        private void LogAuditTrailMessageForFinish()
        {
            // Written only on entry to Finished.
            RalsatraMessage logMessage = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Finish_AuditTrail_msg, DraviTec.CoreApp.CommonDialogs.Resources.Labels.HomeOptoAlignment_SystemTest);
            m_LogAuditTrail.LogSystemTestMessage(logMessage);
        }

        /// <summary>
        /// Called first in every OnEntry. After the base logging it logs the state just entered, at
        /// ERROR level like the other workflow log entries in this class.
        /// </summary>
        protected override void LogEntry()
        {
            base.LogEntry();
            RalsatraMessage logMessage = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Workflow_log, CurrentState.ToString());
            Logger.Log(RalsatraLogLevel.ERROR, RalsatraLogCategory.UI, logMessage);
        }
        #endregion
    }
}
