namespace DraviTec.CoreApp.Infrastructure.Utility
{
    /// <summary>
    /// A state a workflow has passed through, as its history panel shows it. An internal state is
    /// kept in the history but not shown.
    /// </summary>
    /// <typeparam name="TState">The states of the workflow.</typeparam>
    public class StateWrapper<TState>
    {
        public StateWrapper(TState state)
            : this(state, false)
        {
        }

        public StateWrapper(TState state, bool isInternalState)
        {
            this.State = state;
            this.IsInternalState = isInternalState;
        }

        public TState State { get; private set; }

        public bool IsInternalState { get; private set; }
    }
}
