using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Stateless;
using Unity;
using Messages = DraviTec.CoreApp.Infrastructure.Resources.Messages;

namespace DraviTec.CoreApp.Infrastructure.BaseClasses
{
    /// <summary>
    /// The controller of a service workflow. A derived controller builds its state machine in
    /// <see cref="InitializeStateMachine"/> and names its initial and final states; this base
    /// keeps the history of the states passed, fires the triggers and tells when the workflow
    /// leaves its initial state and when it reaches a final one.
    /// </summary>
    public abstract class WorkflowControllerBase<TState, TTrigger> : IWorkflowControllerBase<TState, TTrigger>
    {
        private readonly object timerLock = new object();
        private Timer progressTimer;

        protected WorkflowControllerBase(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container)
        {
            this.EventAggregator = eventAggregator;
            this.Logger = logger;
            this.Container = container;
            this.HistoryPath = new ObservableCollection<StateWrapper<TState>>();
        }

        public event EventHandler InitialStateLeft;

        public event EventHandler FinalStateReached;

        public TState CurrentState
        {
            get { return this.WorkflowStateMachine.State; }
        }

        public ObservableCollection<StateWrapper<TState>> HistoryPath { get; private set; }

        public IEnumerable<TTrigger> PermittedTriggers
        {
            get { return this.WorkflowStateMachine.PermittedTriggers; }
        }

        public bool IsInInitialState
        {
            get { return this.InitialStates.Contains(this.CurrentState); }
        }

        public bool IsInFinalState
        {
            get { return this.FinalStates.Contains(this.CurrentState); }
        }

        public bool HasFollowUpStates
        {
            get { return this.PermittedTriggers.Any(); }
        }

        protected IEventAggregator EventAggregator { get; private set; }

        protected IRalsatraLoggerFacade Logger { get; private set; }

        protected IUnityContainer Container { get; private set; }

        protected IGlobalVariableService GlobalVariableService
        {
            get { return this.Container.Resolve<IGlobalVariableService>(); }
        }

        protected StateMachine<TState, TTrigger> WorkflowStateMachine { get; set; }

        protected abstract IEnumerable<TState> InitialStates { get; }

        protected abstract IEnumerable<TState> FinalStates { get; }

        /// <summary>
        /// Fires <paramref name="trigger"/>; raises <see cref="InitialStateLeft"/> when the
        /// workflow leaves its initial states and <see cref="FinalStateReached"/> when it ends
        /// in a final state.
        /// </summary>
        public void PerformTransition(TTrigger trigger)
        {
            bool wasInInitialState = this.IsInInitialState;
            bool wasInFinalState = this.IsInFinalState;
            this.WorkflowStateMachine.Fire(trigger);

            if (wasInInitialState && !this.IsInInitialState)
            {
                this.InitialStateLeft?.Invoke(this, EventArgs.Empty);
            }

            if (!wasInFinalState && this.IsInFinalState)
            {
                this.FinalStateReached?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts the workflow again from its initial state with an empty history.
        /// </summary>
        public void RestartWorkflow()
        {
            this.StopProgressTimer();
            this.HistoryPath.Clear();
            this.OnRestartWorkflow();
            this.InitializeStateMachine();
        }

        public virtual void SubscribeEvents()
        {
        }

        public virtual void UnsubscribeEvents()
        {
            this.StopProgressTimer();
        }

        protected abstract void InitializeStateMachine();

        protected abstract void OnRestartWorkflow();

        protected void AddToCurrentPath(TState state)
        {
            this.AddToCurrentPath(state, false);
        }

        protected void AddToCurrentPath(TState state, bool isInternalState)
        {
            this.HistoryPath.Add(new StateWrapper<TState>(state, isInternalState));
        }

        protected virtual void LogEntry()
        {
            this.LogState(Messages.MessageKeys.Workflow_StateEntered_log);
        }

        protected virtual void LogExit()
        {
            this.LogState(Messages.MessageKeys.Workflow_StateLeft_log);
        }

        /// <summary>
        /// Starts a timer that runs <paramref name="durationInSeconds"/> and then calls
        /// <see cref="OnTimerFinished"/>; a timer still running is replaced.
        /// </summary>
        /// <param name="durationInSeconds">How long the step takes.</param>
        /// <param name="publishProgress">Whether each second of the step is published as progress.</param>
        protected void InitializeProgressTimer(int durationInSeconds, bool publishProgress)
        {
            lock (this.timerLock)
            {
                this.StopProgressTimer();
                int elapsedSeconds = 0;
                Timer timer = null;
                timer = new Timer(state =>
                {
                    lock (this.timerLock)
                    {
                        if (timer != this.progressTimer)
                        {
                            return;
                        }

                        elapsedSeconds++;
                        if (elapsedSeconds < durationInSeconds)
                        {
                            if (publishProgress)
                            {
                                this.EventAggregator.GetEvent<SystemCheckProgressBarValueChangedEvent>().Publish(elapsedSeconds * 100 / durationInSeconds);
                            }

                            return;
                        }

                        this.StopProgressTimer();
                    }

                    this.OnTimerFinished(new TimerFinishedEventArgs(durationInSeconds));
                });
                this.progressTimer = timer;
                timer.Change(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
            }
        }

        protected virtual void OnTimerFinished(TimerFinishedEventArgs obj)
        {
        }

        /// <summary>
        /// The running step has completed (its result arrived): its progress timer stops.
        /// </summary>
        protected void CompleteAction()
        {
            this.StopProgressTimer();
        }

        private void StopProgressTimer()
        {
            lock (this.timerLock)
            {
                if (this.progressTimer != null)
                {
                    this.progressTimer.Dispose();
                    this.progressTimer = null;
                }
            }
        }

        private void LogState(MessageKey messageKey)
        {
            if (this.Logger != null && this.WorkflowStateMachine != null)
            {
                this.Logger.Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Application, new RalsatraMessage(messageKey, this.GetType().Name, this.CurrentState));
            }
        }
    }
}
