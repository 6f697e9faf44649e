/*
 * Drives the connection check as a Stateless state machine that waits in Initial until a
 * CheckConnection trigger arrives. Entering CheckingConnection runs CheckConnection synchronously
 * and fires the trigger it returns. That trigger leads to Success, ConnectionFailure or
 * InstrumentNotConnected, or to CloseLid when the lid is open. From CloseLid an outside trigger
 * either reruns the check, gives up with LidOpenFailure, or stops. Every state entered is logged
 * and appended to the base class path, and entering Initial clears that path first.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    using Microsoft.Practices.Composite.Events;
    using Stateless;
    using Unity;

    using Ralsatra.ApplicationFramework.Foundation.Logging;

    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.BaseClasses;
    using DraviTec.CoreApp.Infrastructure.Services;

    /// <summary>
    /// State machine controller for the ConnectionCheck workflow: checks that the core engine runs,
    /// that the instrument is connected to it and that the lid is closed.
    /// </summary>
    public class ConnectionCheckController : WorkflowControllerBase<ConnectionCheckState, ConnectionCheckTrigger>, IConnectionCheckController
    {
        /// <summary>
        /// Tells CheckConnection whether the core engine runs; it is read on every check, not
        /// cached.
        /// </summary>
        private readonly ICoreEngineStatusCheckService coreEngineStatusCheckService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionCheckController"/> class.
        /// </summary>
        public ConnectionCheckController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container, ICoreEngineStatusCheckService coreEngineStatusCheckService)
            : base(eventAggregator, logger, container)
        {
            this.coreEngineStatusCheckService = coreEngineStatusCheckService;
            this.InitializeStateMachine();
        }

        protected override IEnumerable<ConnectionCheckState> InitialStates
        {
            get
            {
                // Initial is the only start state, and the constructor always starts the machine
                // there.
                yield return ConnectionCheckState.Initial;
            }
        }

        protected override IEnumerable<ConnectionCheckState> FinalStates
        {
            get
            {
                // Six end states; each gets an entry action that logs and records it, and none of
                // them permits a further trigger.
                yield return ConnectionCheckState.Success;
                yield return ConnectionCheckState.Stopped;
                yield return ConnectionCheckState.Failure;
                yield return ConnectionCheckState.InstrumentNotConnected;
                yield return ConnectionCheckState.ConnectionFailure;
                yield return ConnectionCheckState.LidOpenFailure;
            }
        }

        protected override void OnRestartWorkflow()
        {
        }

        protected override void InitializeStateMachine()
        {
            this.WorkflowStateMachine = new StateMachine<ConnectionCheckState, ConnectionCheckTrigger>(ConnectionCheckState.Initial);

            this.WorkflowStateMachine.Configure(ConnectionCheckState.Initial)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    // Clearing first makes Initial the first entry of the path each time this
                    // state is entered.
                    this.HistoryPath.Clear();
                    this.AddToCurrentPath(ConnectionCheckState.Initial);
                })
                .Permit(ConnectionCheckTrigger.CheckConnection, ConnectionCheckState.CheckingConnection)
                .Permit(ConnectionCheckTrigger.Stop, ConnectionCheckState.Stopped);

            this.WorkflowStateMachine.Configure(ConnectionCheckState.CheckingConnection)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(ConnectionCheckState.CheckingConnection);
                    // The check runs inside the entry action and its trigger is fired at once, so
                    // this state is only passed through.
                    this.PerformTransition(this.CheckConnection());
                })
                .Permit(ConnectionCheckTrigger.Success, ConnectionCheckState.Success)
                .Permit(ConnectionCheckTrigger.Fail, ConnectionCheckState.Failure)
                .Permit(ConnectionCheckTrigger.ConnectionFailure, ConnectionCheckState.ConnectionFailure)
                .Permit(ConnectionCheckTrigger.InstrumentDisconnected, ConnectionCheckState.InstrumentNotConnected)
                .Permit(ConnectionCheckTrigger.CloseLid, ConnectionCheckState.CloseLid);

            // CloseLid runs no check of its own. It waits until a CheckConnection trigger reruns
            // the check, a LidOpenFailure trigger ends the workflow, or Stop is fired.
            this.WorkflowStateMachine.Configure(ConnectionCheckState.CloseLid)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(ConnectionCheckState.CloseLid);
                })
                .Permit(ConnectionCheckTrigger.CheckConnection, ConnectionCheckState.CheckingConnection)
                .Permit(ConnectionCheckTrigger.LidOpenFailure, ConnectionCheckState.LidOpenFailure)
                .Permit(ConnectionCheckTrigger.Stop, ConnectionCheckState.Stopped);

            foreach (ConnectionCheckState finalState in this.FinalStates)
            {
                // Copied into a local so that each entry lambda captures the state of its own
                // iteration.
                ConnectionCheckState state = finalState;
                this.WorkflowStateMachine.Configure(state)
                    .OnEntry(() =>
                    {
                        this.LogEntry();
                        this.AddToCurrentPath(state);
                    });
            }

            // The Stateless constructor does not run Initial's entry action, so the start state is
            // recorded in the path here.
            this.AddToCurrentPath(ConnectionCheckState.Initial);
        }

        /// <summary>
        /// Checks the connection: the core engine must run, the instrument must be connected and
        /// the lid must be closed.
        /// </summary>
        /// <returns>The trigger for the result.</returns>
        private ConnectionCheckTrigger CheckConnection()
        {
            // The engine check comes first and short-circuits the rest, so a stopped engine gives
            // ConnectionFailure whatever the instrument state.
            if (!this.coreEngineStatusCheckService.IsCoreEngineRunning)
            {
                return ConnectionCheckTrigger.ConnectionFailure;
            }

            InstrumentState instrumentState = this.GlobalVariableService.InstrumentState;
            // Only Connected, Initialized and CycleActive count as connected; any other instrument
            // state gives InstrumentDisconnected.
            if (instrumentState != InstrumentState.Connected
                && instrumentState != InstrumentState.Initialized
                && instrumentState != InstrumentState.CycleActive)
            {
                return ConnectionCheckTrigger.InstrumentDisconnected;
            }

            try
            {
                // The robot proxy is resolved anew for each check. For example, with the engine
                // running, the instrument Initialized and IsLidOpen true, the result is CloseLid;
                // with the lid shut it is Success.
                return this.Container.Resolve<ICoreEngineRobotAccessProxy>().IsLidOpen()
                    ? ConnectionCheckTrigger.CloseLid
                    : ConnectionCheckTrigger.Success;
            }
            catch (EndpointNotFoundException ex)
            {
                // EndpointNotFoundException is a CommunicationException and is handled the same
                // way. Each of the three is logged and falls through to ConnectionFailure, while
                // any other exception leaves CheckConnection.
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

            return ConnectionCheckTrigger.ConnectionFailure;
        }
    }
}
