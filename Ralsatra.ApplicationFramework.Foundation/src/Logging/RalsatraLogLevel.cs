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
        Verbose,

        // Members used by callers. Plain synonyms of the levels above share their values, so the
        // numeric threshold test treats them alike; the others rank as more verbose than Verbose.
        Info = Information,
        INFO = Information,
        Inform = Information,
        Informational = Information,
        Warn = Warning,
        ERROR = Error,
        Exception = Error,
        Alert = Critical,
        Emergency = Critical,
        Debug = Verbose + 1,
        DEBUG = Debug,
        Trace,
        Diagnostic,
        Detailed,
        Traceability,
        Status,
        Notice,
        Notification,
        Log,
        High,
        Advanced,
        ScriptData
    }
}
