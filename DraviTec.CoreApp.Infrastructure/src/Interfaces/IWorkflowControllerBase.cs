/*
 * Describes a state machine over TState that TTrigger values drive: callers pass triggers to
 * PerformTransition, read the current state, and learn from two events when it leaves the initial
 * state or reaches a final one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    /// <summary>
    /// The controller of a service workflow: a state machine the page's view model drives.
    /// </summary>
    public interface IWorkflowControllerBase<TState, TTrigger>
    {
        event EventHandler InitialStateLeft;

        event EventHandler FinalStateReached;

        TState CurrentState { get; }

        ObservableCollection<StateWrapper<TState>> HistoryPath { get; }

        /// <summary>
        /// The triggers the controller currently permits, for callers to choose from before calling
        /// PerformTransition.
        /// </summary>
        IEnumerable<TTrigger> PermittedTriggers { get; }

        bool IsInInitialState { get; }

        bool IsInFinalState { get; }

        bool HasFollowUpStates { get; }

        void PerformTransition(TTrigger trigger);

        void RestartWorkflow();

        void SubscribeEvents();

        void UnsubscribeEvents();
    }
}
