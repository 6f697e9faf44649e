using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    /// <summary>
    /// Represents the Event that occurs when the session state is changed.
    /// </summary>
    public class SessionStateChangedEvent : EventAggregatorEventBase<SessionStateChangedEventArgument>
    {
    }

    /// <summary>
    /// Represents the Session state: Started, Ended, Locked or Unlocked.
    /// </summary>
    public class SessionStateChangedEventArgument
    {
        /// <summary>
        /// The state is set once here; the private setter keeps it fixed for every subscriber that
        /// receives the event.
        /// </summary>
        public SessionStateChangedEventArgument(RalsatraSessionState sessionState)
        {
            State = sessionState;
        }

        /// <summary>
        /// Gets the State of the Session.
        /// </summary>
        public RalsatraSessionState State { get; private set; }
    }
}
