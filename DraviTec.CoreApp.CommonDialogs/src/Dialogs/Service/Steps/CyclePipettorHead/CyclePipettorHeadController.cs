/*
 * Runs pipettor head cycling as a Stateless state machine whose start state is chosen from the
 * engine and instrument status, so it can start in the end state ConnectionFailure or
 * InstrumentDisconnected. From Initial, EmptyWorktable leads to EmptyWorkTable, and a
 * CyclePipettorHead trigger from there enters CyclingPipettorHead. Its entry checks the lid and
 * either moves to LidOpen to await a retry or starts the engine's P axis stress test on a task.
 * The task's continuation fires Finish, Fail or ConnectionFailure unless the workflow has left
 * that state. Entering Stopped asks the engine to stop while isCycling shows a test running.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Threading.Tasks;

    using Microsoft.Practices.Composite.Events;
    using Stateless;
    using Unity;

    using Ralsatra.ApplicationFramework.Foundation.Logging;

    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.BaseClasses;
    using DraviTec.CoreApp.Infrastructure.Services;

    /// <summary>
    /// State machine controller for the CyclePipettorHead workflow: once the worktable is empty and
    /// the lid closed, the core engine cycles the pipettor head.
    /// </summary>
    public class CyclePipettorHeadController : WorkflowControllerBase<CyclePipettorHeadState, CyclePipettorHeadTrigger>, ICyclePipettorHeadController
    {
        /// <summary>
        /// How often the pipettor head is cycled (moved along its P axis by the engine).
        /// </summary>
        private const int NumberOfCycles = 1;

        /// <summary>
        /// Read only by GetInitialState, once, while the constructor builds the state machine.
        /// </summary>
        private readonly ICoreEngineStatusCheckService coreEngineStatusCheckService;

        /// <summary>
        /// True from just before the stress test task starts until its continuation runs. It is
        /// volatile because the continuation clears it on a task thread, while StopCycling may read
        /// it on whichever thread enters Stopped.
        /// </summary>
        private volatile bool isCycling;

        /// <summary>
        /// Initializes a new instance of the <see cref="CyclePipettorHeadController"/> class.
        /// </summary>
        public CyclePipettorHeadController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container, ICoreEngineStatusCheckService coreEngineStatusCheckService)
            : base(eventAggregator, logger, container)
        {
            this.coreEngineStatusCheckService = coreEngineStatusCheckService;
            // Must follow the field assignment, because InitializeStateMachine calls
            // GetInitialState, which reads coreEngineStatusCheckService.
            this.InitializeStateMachine();
        }

        protected override IEnumerable<CyclePipettorHeadState> InitialStates
        {
            get
            {
                yield return CyclePipettorHeadState.Initial;
                // These two are also end states, so a workflow that starts in either one is
                // already finished.
                yield return CyclePipettorHeadState.InstrumentDisconnected;
                yield return CyclePipettorHeadState.ConnectionFailure;
            }
        }

        protected override IEnumerable<CyclePipettorHeadState> FinalStates
        {
            get
            {
                yield return CyclePipettorHeadState.Finished;
                yield return CyclePipettorHeadState.Failure;
                yield return CyclePipettorHeadState.Stopped;
                yield return CyclePipettorHeadState.InstrumentDisconnected;
                yield return CyclePipettorHeadState.ConnectionFailure;
                yield return CyclePipettorHeadState.LidOpenError;
            }
        }

        protected override void OnRestartWorkflow()
        {
        }

        protected override void InitializeStateMachine()
        {
            // Evaluated once at construction; a later change in the engine or instrument status
            // does not move the start state.
            CyclePipettorHeadState startState = this.GetInitialState();
            this.WorkflowStateMachine = new StateMachine<CyclePipettorHeadState, CyclePipettorHeadTrigger>(startState);

            this.WorkflowStateMachine.Configure(CyclePipettorHeadState.Initial)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    // Entering Initial starts a new path and drops the states recorded earlier.
                    this.HistoryPath.Clear();
                    this.AddToCurrentPath(CyclePipettorHeadState.Initial);
                })
                .Permit(CyclePipettorHeadTrigger.EmptyWorktable, CyclePipettorHeadState.EmptyWorkTable)
                .Permit(CyclePipettorHeadTrigger.ConnectionFailure, CyclePipettorHeadState.ConnectionFailure)
                .Permit(CyclePipettorHeadTrigger.InstrumentDisconnected, CyclePipettorHeadState.InstrumentDisconnected);

            this.WorkflowStateMachine.Configure(CyclePipettorHeadState.EmptyWorkTable)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(CyclePipettorHeadState.EmptyWorkTable);
                })
                .Permit(CyclePipettorHeadTrigger.CyclePipettorHead, CyclePipettorHeadState.CyclingPipettorHead)
                .Permit(CyclePipettorHeadTrigger.Stop, CyclePipettorHeadState.Stopped)
                .Permit(CyclePipettorHeadTrigger.ConnectionFailure, CyclePipettorHeadState.ConnectionFailure)
                .Permit(CyclePipettorHeadTrigger.InstrumentDisconnected, CyclePipettorHeadState.InstrumentDisconnected);

            // Entered when the lid was found open; the CyclePipettorHead trigger re-enters
            // CyclingPipettorHead, which checks the lid again.
            this.WorkflowStateMachine.Configure(CyclePipettorHeadState.LidOpen)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(CyclePipettorHeadState.LidOpen);
                })
                .Permit(CyclePipettorHeadTrigger.CyclePipettorHead, CyclePipettorHeadState.CyclingPipettorHead)
                .Permit(CyclePipettorHeadTrigger.Stop, CyclePipettorHeadState.Stopped)
                .Permit(CyclePipettorHeadTrigger.ConnectionFailure, CyclePipettorHeadState.ConnectionFailure)
                .Permit(CyclePipettorHeadTrigger.InstrumentDisconnected, CyclePipettorHeadState.InstrumentDisconnected);

            this.WorkflowStateMachine.Configure(CyclePipettorHeadState.CyclingPipettorHead)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(CyclePipettorHeadState.CyclingPipettorHead);
                    // This call either fires LidOpen or ConnectionFailure before returning, or
                    // starts the test and returns at once. In the second case the state stays
                    // CyclingPipettorHead until the continuation fires a trigger.
                    this.CyclePipettorHead();
                })
                .Permit(CyclePipettorHeadTrigger.Finish, CyclePipettorHeadState.Finished)
                .Permit(CyclePipettorHeadTrigger.Fail, CyclePipettorHeadState.Failure)
                .Permit(CyclePipettorHeadTrigger.LidOpen, CyclePipettorHeadState.LidOpen)
                .Permit(CyclePipettorHeadTrigger.LidOpenError, CyclePipettorHeadState.LidOpenError)
                .Permit(CyclePipettorHeadTrigger.Stop, CyclePipettorHeadState.Stopped)
                .Permit(CyclePipettorHeadTrigger.ConnectionFailure, CyclePipettorHeadState.ConnectionFailure)
                .Permit(CyclePipettorHeadTrigger.InstrumentDisconnected, CyclePipettorHeadState.InstrumentDisconnected);

            this.WorkflowStateMachine.Configure(CyclePipettorHeadState.Stopped)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(CyclePipettorHeadState.Stopped);
                    // Stopped is configured apart from the other end states because only its entry
                    // also stops a running test.
                    this.StopCycling();
                });

            // Stopped is left out because calling OnEntry on it again would add a second entry
            // action, which would log and record it twice.
            foreach (CyclePipettorHeadState finalState in new[] { CyclePipettorHeadState.Finished, CyclePipettorHeadState.Failure, CyclePipettorHeadState.InstrumentDisconnected, CyclePipettorHeadState.ConnectionFailure, CyclePipettorHeadState.LidOpenError })
            {
                CyclePipettorHeadState state = finalState;
                this.WorkflowStateMachine.Configure(state)
                    .OnEntry(() =>
                    {
                        this.LogEntry();
                        this.AddToCurrentPath(state);
                    });
            }

            // The Stateless constructor does not run the start state's entry action, so the start
            // state is recorded here, and Initial's path clearing is skipped on this first start.
            this.AddToCurrentPath(startState);
        }

        /// <summary>
        /// The workflow starts in ConnectionFailure while the core engine does not run, and in
        /// InstrumentDisconnected while the instrument is not connected to it.
        /// </summary>
        private CyclePipettorHeadState GetInitialState()
        {
            if (!this.coreEngineStatusCheckService.IsCoreEngineRunning)
            {
                return CyclePipettorHeadState.ConnectionFailure;
            }

            // For example, with the engine running and the instrument in CycleActive the result is
            // Initial; any state outside Connected, Initialized and CycleActive gives
            // InstrumentDisconnected.
            InstrumentState instrumentState = this.GlobalVariableService.InstrumentState;
            if (instrumentState != InstrumentState.Connected
                && instrumentState != InstrumentState.Initialized
                && instrumentState != InstrumentState.CycleActive)
            {
                return CyclePipettorHeadState.InstrumentDisconnected;
            }

            return CyclePipettorHeadState.Initial;
        }

        /// <summary>
        /// Asks the user to close an open lid; otherwise lets the core engine cycle the pipettor
        /// head and finishes (or fails) when it returns.
        /// </summary>
        private void CyclePipettorHead()
        {
            try
            {
                // The lid is checked before the test starts, and the proxy is resolved just for
                // this call.
                if (this.Container.Resolve<ICoreEngineRobotAccessProxy>().IsLidOpen())
                {
                    this.PerformTransition(CyclePipettorHeadTrigger.LidOpen);
                    return;
                }
            }
            catch (CommunicationException ex)
            {
                // CommunicationException also covers EndpointNotFoundException. Both it and a
                // timeout end the workflow in ConnectionFailure without starting the test, while
                // any other exception leaves the entry action.
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
                this.PerformTransition(CyclePipettorHeadTrigger.ConnectionFailure);
                return;
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
                this.PerformTransition(CyclePipettorHeadTrigger.ConnectionFailure);
                return;
            }

            // Resolved on the thread running the entry action, before the task starts, so the task
            // itself only calls the proxy.
            var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
            // Set before the task is started, so a Stop fired right afterwards still finds a test
            // to stop.
            this.isCycling = true;
            // ContinueWith without options runs the continuation whether the test completed or
            // faulted.
            Task.Factory.StartNew(() => maintenanceProxy.CyclePAxisStressTest(NumberOfCycles)).ContinueWith(task =>
            {
                // Cleared first, so a Stop arriving from here on does not ask the engine to stop a
                // test that has already ended.
                this.isCycling = false;
                // Stopped permits no triggers, so returning here keeps Finish or Fail from being
                // fired after a stop.
                if (this.CurrentState != CyclePipettorHeadState.CyclingPipettorHead)
                {
                    // Stopped (or ended otherwise) while the engine was cycling.
                    return;
                }

                if (task.Exception == null)
                {
                    this.PerformTransition(CyclePipettorHeadTrigger.Finish);
                    return;
                }

                // task.Exception is an AggregateException, and GetBaseException unwraps it. A
                // TimeoutException thrown by the proxy therefore maps to ConnectionFailure, while
                // an InvalidOperationException, for example, maps to Fail.
                Exception ex = task.Exception.GetBaseException();
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
                this.PerformTransition(ex is CommunicationException || ex is TimeoutException
                    ? CyclePipettorHeadTrigger.ConnectionFailure
                    : CyclePipettorHeadTrigger.Fail);
            });
        }

        /// <summary>
        /// Asks the core engine to stop the running test.
        /// </summary>
        private void StopCycling()
        {
            // Stop can be fired from EmptyWorkTable or LidOpen, where no test runs, and then
            // nothing is sent to the engine.
            if (!this.isCycling)
            {
                return;
            }

            try
            {
                this.Container.Resolve<ICoreEngineMaintenanceProxy>().StopTest();
            }
            catch (CommunicationException ex)
            {
                // Failures to reach the engine are only logged, so entering Stopped still
                // completes.
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Workflow, ex);
            }
        }
    }
}
