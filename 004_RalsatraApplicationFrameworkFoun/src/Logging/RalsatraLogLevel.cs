namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Specify log levels, ordering by level
    /// </summary>
    public enum RalsatraLogLevel
    {
        /// <summary>
        /// Values rise with verbosity, so a threshold test can compare them numerically.
        /// </summary>
        None, 
        Critical, 
        Error, 
        Warning, 
        Information, 
        Verbose
    }
}
