/*
 * Runs the vacuum filter replacement workflow as a state machine. It starts in Initial, passes
 * through CheckingInstrumentConnection, and branches to InstrumentConnected,
 * ReplacingVacuumFilter, InstrumentDisconnectError, Stopped or Finished. Each state's entry action
 * logs the entry and records the state in HistoryPath through AddToCurrentPath, and several also
 * write audit trail messages. The isStopping flag links two passes through
 * CheckingInstrumentConnection: with the flag false the check goes to InstrumentConnected, which
 * sets the flag, so the next pass reads the live instrument state. While events are subscribed,
 * the controller also blocks closing the application unless the workflow is in an initial or final
 * state.
 */
using System.Collections.Generic;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Converter;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.CommonDialogs.Resources;
using Stateless;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter
{
    /// <summary>
    /// Controller class of state machine used for relpace vacuum filter.
    /// </summary>
    public class ReplaceVacuumFilterController : WorkflowControllerBase<ReplaceVacuumFilterState, ReplaceVacuumFilterTrigger>, IReplaceVacuumFilterController
    {
        #region Member variables

        /// <summary>
        /// Flag indicating that user is stopping the workflow,
        /// the instrument disconnect error window will be displayed if
        /// this flag: 1. is true and 2.instrument is connected.
        /// this flag is reset to false when the workflow is restarted.
        /// </summary>
        private bool isStopping;
        /// <summary>
        /// The logger
        /// </summary>
        private IRalsatraLoggerFacade logger;
        /// <summary>
        /// The Log Audittrail
        /// </summary>
        private ILogAuditTrailMessageForSystemTestService LogAudittrail;

        #endregion
        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="eventAggregator">event aggregator servie</param>
        /// <param name="logger">logger</param>
        /// <param name="container">unity container</param>
        public ReplaceVacuumFilterController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container)
            : base(eventAggregator, logger, container)
        {
            this.logger = logger;
            // Resolved before the state machine is built, because the entry actions of
            // CheckingInstrumentConnection, InstrumentDisconnectError, Finished and Stopped all
            // write through this service.
            LogAudittrail = container.Resolve<ILogAuditTrailMessageForSystemTestService>();
            InitializeStateMachine();
        }
        #endregion

        #region Overridden methods, Properties and Event

        /// <summary>
        /// Gets the initial states.
        /// </summary>
        protected override IEnumerable<ReplaceVacuumFilterState> InitialStates
        {
            get
            {
                // Initial is the only state yielded here, and it is also the state the machine is
                // constructed in.
                yield return ReplaceVacuumFilterState.Initial;
            }
        }

        /// <summary>
        /// Final states.
        /// </summary>
        protected override IEnumerable<ReplaceVacuumFilterState> FinalStates
        {
            get
            {
                // None of these three states is configured with a Permit or PermitIf, so no
                // trigger defined here leads out of them once they are entered.
                yield return ReplaceVacuumFilterState.Finished;
                yield return ReplaceVacuumFilterState.Stopped;
                yield return ReplaceVacuumFilterState.InstrumentDisconnectError;
            }
        }

        /// <summary>
        /// Event handler on controller being restarted.
        /// </summary>
        protected override void OnRestartWorkflow()
        {
            // Clearing the flag makes the next pass through CheckingInstrumentConnection go to
            // InstrumentConnected again instead of testing whether the instrument was
            // disconnected.
            isStopping = false;
        }

        /// <summary>
        /// State machine is initialized.
        /// </summary>
        protected override void InitializeStateMachine()
        {
            // Inital Setting
            WorkflowStateMachine = new StateMachine<ReplaceVacuumFilterState, ReplaceVacuumFilterTrigger>(ReplaceVacuumFilterState.Initial);

            WorkflowStateMachine.Configure(ReplaceVacuumFilterState.Initial)
                .OnEntry(() =>
                {
                    LogEntry();
                    // Clearing HistoryPath before Initial is re-added means a restarted run begins
                    // with a history of exactly one entry, which keeps positions counted from the
                    // end of HistoryPath consistent.
                    HistoryPath.Clear();
                    AddToCurrentPath(ReplaceVacuumFilterState.Initial);
                })
                .Permit(ReplaceVacuumFilterTrigger.CheckInstrumentConnection, ReplaceVacuumFilterState.CheckingInstrumentConnection)
                .OnExit(() =>
                {
                    LogExit();
                });

            WorkflowStateMachine.Configure(ReplaceVacuumFilterState.CheckingInstrumentConnection)
                .OnEntry(() =>
                {
                    LogEntry();
                    // This entry action runs on each entry into the state, so a run that goes on
                    // to the replacement page writes the start audit message on both passes.
                    LogAuditTrailMessageForStart();
                    AddToCurrentPath(ReplaceVacuumFilterState.CheckingInstrumentConnection, true);
                    // Worked path: from Initial the flag is false, so the InstrumentConnected
                    // trigger fires. From InstrumentConnected the flag is true, so an instrument
                    // that is still connected leads to InstrumentDisconnectError and a
                    // disconnected one leads to ReplacingVacuumFilter.
                    if (isStopping)
                    {
                        if (IsInstrumentConnected())
                        {
                            PerformTransition(ReplaceVacuumFilterTrigger.InstrumentDisconnectFailure);
                        }
                        else
                        {
                            PerformTransition(ReplaceVacuumFilterTrigger.InstrumentDisconnected);
                        }
                    }
                    else
                    {
                        PerformTransition(ReplaceVacuumFilterTrigger.InstrumentConnected);
                    }
                })
                .PermitIf(ReplaceVacuumFilterTrigger.InstrumentDisconnected, ReplaceVacuumFilterState.ReplacingVacuumFilter, () => !IsInstrumentConnected())
                .PermitIf(ReplaceVacuumFilterTrigger.InstrumentDisconnectFailure, ReplaceVacuumFilterState.InstrumentDisconnectError, () => IsInstrumentConnected())
                .Permit(ReplaceVacuumFilterTrigger.InstrumentConnected, ReplaceVacuumFilterState.InstrumentConnected)
                .OnExit(() =>
                {
                    LogExit();
                });

            WorkflowStateMachine.Configure(ReplaceVacuumFilterState.InstrumentConnected)
                .OnEntry(() =>
                {
                    LogEntry();
                    AddToCurrentPath(ReplaceVacuumFilterState.InstrumentConnected);
                    // Once set, every later pass through CheckingInstrumentConnection takes the
                    // disconnect check branch, until OnRestartWorkflow clears the flag.
                    isStopping = true;
                })
                .Permit(ReplaceVacuumFilterTrigger.CheckInstrumentConnection, ReplaceVacuumFilterState.CheckingInstrumentConnection)
                .Permit(ReplaceVacuumFilterTrigger.Stop, ReplaceVacuumFilterState.Stopped)
                .OnExit(() =>
                {
                    LogExit();
                });

            WorkflowStateMachine.Configure(ReplaceVacuumFilterState.ReplacingVacuumFilter)
                .OnEntry(() =>
                {
                    LogEntry();
                    AddToCurrentPath(ReplaceVacuumFilterState.ReplacingVacuumFilter);
                })
                .Permit(ReplaceVacuumFilterTrigger.HEPAFilterReplacementComplete, ReplaceVacuumFilterState.Finished)
                .Permit(ReplaceVacuumFilterTrigger.Stop, ReplaceVacuumFilterState.Stopped)
                .PermitIf(ReplaceVacuumFilterTrigger.InstrumentConnected, ReplaceVacuumFilterState.InstrumentConnected, () => IsInstrumentConnected())
                .OnExit(() =>
                {
                    LogExit();
                });

            WorkflowStateMachine.Configure(ReplaceVacuumFilterState.InstrumentDisconnectError)
                .OnEntry(() =>
                {
                    // Here the audit message is written before LogEntry, the reverse of the order
                    // used for Finished and Stopped, and it uses the StoppedBySystem message key.
                    LogAuditTrailMessageForFailByUser();
                    LogEntry();
                    AddToCurrentPath(ReplaceVacuumFilterState.InstrumentDisconnectError);
                })
                .OnExit(() =>
                {
                    LogExit();
                });

            WorkflowStateMachine.Configure(ReplaceVacuumFilterState.Finished)
                .OnEntry(() =>
                {
                    LogEntry();
                    // The finish audit message is written before the state is appended to the
                    // history.
                    LogAuditTrailMessageForFinish();
                    AddToCurrentPath(ReplaceVacuumFilterState.Finished);
                });

            WorkflowStateMachine.Configure(ReplaceVacuumFilterState.Stopped)
                .OnEntry(() =>
                {
                    LogEntry();
                    // Stopping can be reached from InstrumentConnected or ReplacingVacuumFilter,
                    // and either way writes the stop audit message on entry.
                    LogAuditTrailMessageForStop();
                    AddToCurrentPath(ReplaceVacuumFilterState.Stopped);
                });

            // Stateless does not run OnEntry for the state a machine is constructed in, so Initial
            // is added to the path here rather than by its entry action.
            AddToCurrentPath(ReplaceVacuumFilterState.Initial);
        }

        /// <summary>
        /// Subscribe to events.
        /// </summary>
        public override void SubscribeEvents()
        {
            // The base subscriptions are made first, then the close-application check.
            // UnsubscribeEvents removes the same handler so it does not stay registered with the
            // aggregator.
            base.SubscribeEvents();
            EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>()
                .Subscribe(OnApplicationClose);
        }

        /// <summary>
        /// Unsubscribe all events.
        /// </summary>
        public override void UnsubscribeEvents()
        {
            base.UnsubscribeEvents();
            EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>()
                .Unsubscribe(OnApplicationClose);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Check if instrument is connected
        /// </summary>
        /// <returns>true if the instrument is connected; false otherwise.</returns>
        private bool IsInstrumentConnected()
        {
            // Any instrument state other than NotConnected counts as connected.
            return GlobalVariableService.InstrumentState != InstrumentState.NotConnected ? true : false;
        }

        /// <summary>
        /// Method to log Audit Trail Message For Replace Vacuum Filter Starting
        /// </summary>
        private void LogAuditTrailMessageForStart()
        {
            // The four audit helpers build a message from the same step label and differ only in
            // the message key: start, stop, finish or StoppedBySystem.
            RalsatraMessage RalsatraMsg = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Start_AuditTrail_msg,
                Resources.Labels.Maintenance_Vacuum_Filter_StepMarker_lbl);
            LogAudittrail.LogSystemTestMessage(RalsatraMsg);
        }

        /// <summary>
        /// Method to log Audit Trail Message For Replace Vacuum Filter Stopping
        /// </summary>
        private void LogAuditTrailMessageForStop()
        {
            RalsatraMessage RalsatraMsg = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Stop_AuditTrail_msg,
                Resources.Labels.Maintenance_Vacuum_Filter_StepMarker_lbl);
            LogAudittrail.LogSystemTestMessage(RalsatraMsg);
        }

        /// <summary>
        /// Method to log Audit Trail Message For Replace Vacuum Filter Finishing
        /// </summary>
        private void LogAuditTrailMessageForFinish()
        {
            RalsatraMessage RalsatraMsg = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Finish_AuditTrail_msg,
                Resources.Labels.Maintenance_Vacuum_Filter_StepMarker_lbl);
            LogAudittrail.LogSystemTestMessage(RalsatraMsg);
        }

        /// <summary>
        /// Method to log Audit Trail Message For Replace Vacuum Filter Fail by user
        /// </summary>
        private void LogAuditTrailMessageForFailByUser()
        {
            RalsatraMessage RalsatraMsg = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_StoppedBySystem_AuditTrail_msg,
                Resources.Labels.Maintenance_Vacuum_Filter_StepMarker_lbl);
            LogAudittrail.LogSystemTestMessage(RalsatraMsg);
        }

        /// <summary>
        /// Event handler on application close - prevents it while wizard is in execution.
        /// </summary>
        /// <param name="args">cancellable event arguments</param>
        private void OnApplicationClose(CannotCloseApplicationInTestExecutionEventArgs args)
        {
            // Closing is allowed in Initial and in the final states Finished, Stopped and
            // InstrumentDisconnectError. It is refused in CheckingInstrumentConnection,
            // InstrumentConnected and ReplacingVacuumFilter, where the workflow is still running.
            if (IsInFinalState || IsInInitialState)
            {
                args.CannotClose = false;
            }
            else
            {
                args.CannotClose = true;
            }
        }

        /// <summary>
        /// Performs standard log operations for the State Entry for Replace Vacuum Filter.
        /// </summary>
        protected override void LogEntry()
        {
            base.LogEntry();

            // Adds a trace-level user-action entry that carries the name of CurrentState, on top
            // of whatever the base LogEntry writes.
            RalsatraMessage message = new RalsatraMessage(DraviTec.QCHTCorePlugins.Service.Resources.LogMessages.MessageKeys.Workflow_log, CurrentState.ToString());
            Logger.Log(RalsatraLogLevel.Trace, RalsatraLogCategory.UserAction, message);
        }

        #endregion
    }

    /// <inheritdoc/>
    public class ReplaceVacuumFilterStateToTextConverter : StateToTextConverter<ReplaceVacuumFilterState>
    { }
}
