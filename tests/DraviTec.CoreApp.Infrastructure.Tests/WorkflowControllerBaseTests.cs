/*
 * Drives a small Stateless workflow through WorkflowControllerBase and checks its events, history
 * path, restart and progress timer. LampController configures Initial → Checking → SwitchedOn →
 * Finished. Checking fires Checked from its own entry action, so a single Start trigger ends in
 * SwitchedOn, with Checking recorded as an internal step. After a restart the history holds
 * Initial alone, which is what Initial's entry action leaves behind. The timer test waits for
 * OnTimerFinished to set an event.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using Microsoft.Practices.Composite.Events;
using Stateless;
using Xunit;

namespace DraviTec.CoreApp.Infrastructure.Tests
{
    public enum LampState { Initial, Checking, SwitchedOn, Finished }

    public enum LampTrigger { Start, Checked, Finish }

    /// <summary>A workflow written as the service steps write theirs.</summary>
    internal class LampController : WorkflowControllerBase<LampState, LampTrigger>
    {
        /// <summary>
        /// Counts OnRestartWorkflow calls, so the test can see that the base invoked the hook once
        /// per restart.
        /// </summary>
        public int Restarts;
        /// <summary>
        /// Set by OnTimerFinished, so the test can wait for the timer with a time limit.
        /// </summary>
        public readonly ManualResetEvent TimerFinished = new ManualResetEvent(false);

        public LampController()
            : base(new EventAggregator(), new NullLogger(), null)
        {
            // The machine is built once the base constructor has run.
            this.InitializeStateMachine();
        }

        protected override IEnumerable<LampState> InitialStates { get { yield return LampState.Initial; } }

        /// <summary>
        /// Finished is the only final state, which IsInFinalState and HasFollowUpStates are checked
        /// against.
        /// </summary>
        protected override IEnumerable<LampState> FinalStates { get { yield return LampState.Finished; } }

        /// <summary>
        /// Exposes the protected timer setup to the test, passing false as its second argument.
        /// </summary>
        public void StartTimer(int seconds) { this.InitializeProgressTimer(seconds, false); }

        protected override void OnRestartWorkflow() { this.Restarts++; }

        protected override void OnTimerFinished(TimerFinishedEventArgs obj) { this.TimerFinished.Set(); }

        protected override void InitializeStateMachine()
        {
            this.WorkflowStateMachine = new StateMachine<LampState, LampTrigger>(LampState.Initial);
            this.WorkflowStateMachine.Configure(LampState.Initial)
                .OnEntry(() => { this.HistoryPath.Clear(); this.AddToCurrentPath(LampState.Initial); })
                .Permit(LampTrigger.Start, LampState.Checking);
            this.WorkflowStateMachine.Configure(LampState.Checking)
                .OnEntry(() => { this.AddToCurrentPath(LampState.Checking, true); this.PerformTransition(LampTrigger.Checked); })
                .Permit(LampTrigger.Checked, LampState.SwitchedOn);
            this.WorkflowStateMachine.Configure(LampState.SwitchedOn)
                .OnEntry(() => this.AddToCurrentPath(LampState.SwitchedOn))
                .Permit(LampTrigger.Finish, LampState.Finished);
            this.WorkflowStateMachine.Configure(LampState.Finished)
                .OnEntry(() => this.AddToCurrentPath(LampState.Finished));
            // A Stateless machine starts in its initial state without running that state's entry
            // action, so Initial is recorded by hand here.
            this.AddToCurrentPath(LampState.Initial);
        }
    }

    public class WorkflowControllerBaseTests
    {
        [Fact]
        public void WorkflowRunsToItsFinalStateAndRestartsFromTheBeginning()
        {
            LampController controller = new LampController();
            int left = 0, reached = 0;
            controller.InitialStateLeft += (s, e) => left++;
            controller.FinalStateReached += (s, e) => reached++;

            controller.PerformTransition(LampTrigger.Start);
            // One Start trigger ends in SwitchedOn, because Checking forwards itself with Checked.
            Assert.Equal(LampState.SwitchedOn, controller.CurrentState);
            // SwitchedOn permits only Finish, so the array has that one trigger.
            Assert.Equal(new[] { LampTrigger.Finish }, controller.PermittedTriggers.ToArray());
            controller.PerformTransition(LampTrigger.Finish);

            // Both counters are 1: Initial was left once and Finished was reached once.
            Assert.Equal(1, left);
            Assert.Equal(1, reached);
            Assert.True(controller.IsInFinalState);
            Assert.False(controller.HasFollowUpStates);
            // Four entries, one per state in order: the three entry actions after Initial each add
            // exactly one.
            Assert.Equal(new[] { LampState.Initial, LampState.Checking, LampState.SwitchedOn, LampState.Finished }, controller.HistoryPath.Select(h => h.State).ToArray());
            Assert.True(controller.HistoryPath[1].IsInternalState);

            controller.RestartWorkflow();
            Assert.Equal(1, controller.Restarts);
            Assert.True(controller.IsInInitialState);
            // A restart leaves a single-entry history, as Initial's entry action clears the path
            // and then adds Initial.
            Assert.Equal(new[] { LampState.Initial }, controller.HistoryPath.Select(h => h.State).ToArray());
        }

        [Fact]
        public void ProgressTimerEndsTheStepAfterItsTime()
        {
            LampController controller = new LampController();
            // A one-second timer against a five-second wait leaves room for a slow run.
            controller.StartTimer(1);
            Assert.True(controller.TimerFinished.WaitOne(5000));
        }
    }
}
