namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// Unknown = 0 is the default. PossiblyConnectionLost sits between Connected and Disconnected
    /// as an unconfirmed loss.
    /// </summary>
    public enum ConnectionState
    {
        Unknown,
        Connected,
        PossiblyConnectionLost,
        Disconnected,
        /// <summary>
        /// Further states callers report, numbered after Disconnected.
        /// </summary>
        Connecting,
        NotConnected,
        Established,
        LostSinceStartOfRun,
        RejectedDueToUnknownIssue
    }
}
