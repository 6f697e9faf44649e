namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    /// <summary>
    /// Carried by SessionStateChangedEventArgument to report session transitions.
    /// </summary>
    public enum RalsatraSessionState
    {
        SessionStarted,
        SessionEnded,
        SessionLocked,
        SessionUnlocked,

        // The names the subscribers use for the same transitions.
        Authenticated = SessionStarted,
        Terminated = SessionEnded,
        LoggedOff = SessionEnded,
        Locked = SessionLocked,
        UnLocked = SessionUnlocked
    }
}
