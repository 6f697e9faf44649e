/*
 * Drives the HEPA filter replacement workflow as a Stateless state machine built on
 * WorkflowControllerBase. The flow goes Initial, then a connection check, then
 * InstrumentConnected, which sets a flag, then a second check. Because of that flag, the second
 * check sends the workflow to ReplacingHEPAFilter if the instrument is now disconnected, or to
 * InstrumentDisconnectError if it is still connected. Entry actions log each state, append it to
 * the controller's path, and write audit-trail messages when the test starts, finishes, stops or
 * fails. While the workflow is in a non-initial, non-final state, the controller also vetoes
 * closing the application.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using DraviTec.Common.Infrastructure;
    using LogMessageKeys = DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys;
    using static DraviTec.CoreApp.CommonDialogs.Resources.Messages;
    using DraviTec.CoreApp.Infrastructure.BaseClasses;
    using DraviTec.CoreApp.Infrastructure.Events.Service;
    using DraviTec.CoreApp.Infrastructure.Services;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Stateless;
    using System.Collections.Generic;

    public class HEPAFilterController : WorkflowControllerBase<HEPAFilterState, HEPAFilterTrigger>, IHEPAFilterController
    {
        /// <summary>
        /// This flag marks that the first connection check has passed. It changes how
        /// CheckingInstrumentConnection behaves on every later entry. OnRestartWorkflow clears it.
        /// </summary>
        private bool isHepaConnectedToInstrument;
        private ILogAuditTrailMessageForSystemTestService logAuditTrailMessageForSystemTestService;

        public HEPAFilterController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container)
            :base(eventAggregator, logger, container)
        {
            // The audit service is resolved before the state machine is configured, because the
            // entry actions call it.
            this.logAuditTrailMessageForSystemTestService = Container.Resolve<ILogAuditTrailMessageForSystemTestService>();
            InitializeStateMachine();
        }

        public override void SubscribeEvents()
        {
            base.SubscribeEvents();
            EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Subscribe(OnApplicationClose);
        }

        public override void UnsubscribeEvents()
        {
            base.UnsubscribeEvents();
            EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Unsubscribe(OnApplicationClose);
        }

        protected override IEnumerable<HEPAFilterState> InitialStates
        {
            get
            {
                yield return HEPAFilterState.Initial;                
            }
        }

        /// <summary>
        /// Only these three states end the workflow. None of them is configured with an outgoing
        /// transition here.
        /// </summary>
        protected override IEnumerable<HEPAFilterState> FinalStates
        {
            get 
            {
                yield return HEPAFilterState.InstrumentDisconnectError;
                yield return HEPAFilterState.Finished;
                yield return HEPAFilterState.Stopped;
            }
        }

        protected override void OnRestartWorkflow()
        {
            // Without this reset, a restarted workflow would skip the InstrumentConnected step and
            // go straight to the disconnect decision.
            isHepaConnectedToInstrument = false;
        }

        protected override void InitializeStateMachine()
        {
            // The machine starts in Initial without running the Initial entry action, which is why
            // Initial is added to the path at the end of this method.
            WorkflowStateMachine = new StateMachine<HEPAFilterState, HEPAFilterTrigger>(HEPAFilterState.Initial);

            //Initial
            WorkflowStateMachine.Configure(HEPAFilterState.Initial)
                        .OnEntry(() => 
                            { 
                                LogEntry();
                                // When Initial is entered through a transition, the path from the
                                // previous run is dropped before Initial is added again.
                                HistoryPath.Clear();
                                AddToCurrentPath(HEPAFilterState.Initial);
                            })
                        .Permit(HEPAFilterTrigger.CheckInstrumentConnection,HEPAFilterState.CheckingInstrumentConnection)
                        .OnExit(() => {LogExit();});

            //CheckingInstrumentConnection
            WorkflowStateMachine.Configure(HEPAFilterState.CheckingInstrumentConnection)
                        .OnEntry(() => 
                        {
                            // This runs on every entry to the checking state, so a normal run
                            // writes the start audit message twice: once before and once after the
                            // instrument is unplugged.
                            LogAuditTrailMessageForStart();   
                            LogEntry();
                            AddToCurrentPath(HEPAFilterState.CheckingInstrumentConnection, true);
                            
                            //if hepa is connected and instrument is disconnected then replace hepa
                            //if hepa is connected and instrument is still connected then report a disconnect error
                            if (isHepaConnectedToInstrument) 
                            {
                                // On the second pass, the triggers fired here are guarded by the
                                // same IsInstrumentConnected test. The state the check picks
                                // therefore agrees with the guard, unless the instrument state
                                // changes in between.
                                if (IsInstrumentConnected())
                                {
                                    PerformTransition(HEPAFilterTrigger.InstrumentDisconnectFailure);
                                }
                                else
                                {
                                    PerformTransition(HEPAFilterTrigger.InstrumentDisconnected);
                                }
                            }
                            else 
                            {
                                // On the first pass, InstrumentConnected is fired without checking
                                // the instrument. That trigger is permitted here without a guard.
                                PerformTransition(HEPAFilterTrigger.InstrumentConnected);
                            }
                        })
                        .PermitIf(HEPAFilterTrigger.InstrumentDisconnected, HEPAFilterState.ReplacingHEPAFilter, () => !IsInstrumentConnected())
                        .PermitIf(HEPAFilterTrigger.InstrumentDisconnectFailure, HEPAFilterState.InstrumentDisconnectError, IsInstrumentConnected)
                        .Permit(HEPAFilterTrigger.InstrumentConnected, HEPAFilterState.InstrumentConnected)
                        .OnExit(() => {LogExit();});

            WorkflowStateMachine.Configure(HEPAFilterState.InstrumentConnected)
                        .OnEntry(() => 
                        { 
                            LogEntry();
                            AddToCurrentPath(HEPAFilterState.InstrumentConnected);
                            // From here the user must fire CheckInstrumentConnection again, after
                            // unplugging the instrument, or stop the workflow.
                            isHepaConnectedToInstrument = true;
                        })
                        .Permit(HEPAFilterTrigger.CheckInstrumentConnection,HEPAFilterState.CheckingInstrumentConnection)
                        .Permit(HEPAFilterTrigger.Stop, HEPAFilterState.Stopped)
                        .OnExit(() => {LogExit();});


            //ReplacingHEPAFilter
            WorkflowStateMachine.Configure(HEPAFilterState.ReplacingHEPAFilter)
                        .OnEntry(() => 
                        {
                            LogEntry();
                            AddToCurrentPath(HEPAFilterState.ReplacingHEPAFilter);
                        })
                        .Permit(HEPAFilterTrigger.HEPAFilterReplacementComplete,HEPAFilterState.Finished)
                        .Permit(HEPAFilterTrigger.Stop, HEPAFilterState.Stopped)
                        .PermitIf(HEPAFilterTrigger.InstrumentConnected, HEPAFilterState.InstrumentConnected, IsInstrumentConnected)
                        .OnExit(() => {LogExit();});

            // This is reached when the instrument still reports as connected on the second check.
            // It is a final state with no way out.
            WorkflowStateMachine.Configure(HEPAFilterState.InstrumentDisconnectError)
                        .OnEntry(() => 
                        {
                            LogAuditTrailMessageForFailByUser();   
                            LogEntry();
                            AddToCurrentPath(HEPAFilterState.InstrumentDisconnectError);
                        })
                        .OnExit(() => { LogExit(); });

            //Finished
            WorkflowStateMachine.Configure(HEPAFilterState.Finished)
                        .OnEntry(() => 
                            {
                                LogAuditTrailMessageForFinish();   
                                LogEntry();
                                AddToCurrentPath(HEPAFilterState.Finished);
                            });

            //Stopped
            WorkflowStateMachine.Configure(HEPAFilterState.Stopped)
                        .OnEntry(() =>
                            {
                                LogAuditTrailMessageForStop();   
                                LogEntry();
                                AddToCurrentPath(HEPAFilterState.Stopped);
                            });

            // The starting state is added to the path by hand, because construction does not run
            // the Initial entry action.
            AddToCurrentPath(HEPAFilterState.Initial);
        }

        private bool IsInstrumentConnected()
        {
            // Every InstrumentState other than Disconnected counts as connected.
            return GlobalVariableService.InstrumentState != InstrumentState.Disconnected;
        }

        private void LogAuditTrailMessageForStart()
        {
            RalsatraMessage ralsatraMessage = new RalsatraMessage(MessageKeys.SystemTest_Start_AuditTrail_msg,
            DraviTec.CoreApp.CommonDialogs.Resources.Labels.Maintenance_HEPA_Filter_StepMarker_lbl);
            logAuditTrailMessageForSystemTestService.LogSystemTestMessage(ralsatraMessage);
        }

        private void LogAuditTrailMessageForStop()
        {
            RalsatraMessage ralsatraMessage = new RalsatraMessage(MessageKeys.SystemTest_Stop_AuditTrail_msg,
            DraviTec.CoreApp.CommonDialogs.Resources.Labels.Maintenance_HEPA_Filter_StepMarker_lbl);
            logAuditTrailMessageForSystemTestService.LogSystemTestMessage(ralsatraMessage);
        }

        private void LogAuditTrailMessageForFinish()
        {
            RalsatraMessage ralsatraMessage = new RalsatraMessage(MessageKeys.SystemTest_Finish_AuditTrail_msg,
            DraviTec.CoreApp.CommonDialogs.Resources.Labels.Maintenance_HEPA_Filter_StepMarker_lbl);
            logAuditTrailMessageForSystemTestService.LogSystemTestMessage(ralsatraMessage);
        }

        private void LogAuditTrailMessageForFailByUser()
        {
            // This is logged when the workflow ends in InstrumentDisconnectError. It uses the
            // stopped-by-system message key.
            RalsatraMessage ralsatraMessage = new RalsatraMessage(MessageKeys.SystemTest_StoppedBySystem_AuditTrail_msg,
            DraviTec.CoreApp.CommonDialogs.Resources.Labels.Maintenance_HEPA_Filter_StepMarker_lbl);
            logAuditTrailMessageForSystemTestService.LogSystemTestMessage(ralsatraMessage);
        }

        private void OnApplicationClose(CannotCloseApplicationInTestExecutionEventArgs args)
        {
            // Closing is allowed only before the workflow starts or after it ends. In every
            // intermediate state, for example ReplacingHEPAFilter, the close is vetoed.
            if (IsInFinalState || IsInInitialState)
            {
                args.CannotClose = false;
            }
            else
            {
                args.CannotClose = true;
            }
        }

        protected override void LogEntry()
        {
            base.LogEntry();

            // After the base logging, an Info-level event log entry is written that names the
            // current state.
            RalsatraMessage message = new RalsatraMessage(LogMessageKeys.Workflow_log, CurrentState.ToString());
            Logger.Log(RalsatraLogLevel.Info, RalsatraLogCategory.Event, message);
        }
    }
}
