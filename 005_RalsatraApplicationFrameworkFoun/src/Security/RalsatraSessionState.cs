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
        SessionUnlocked
    }
}
