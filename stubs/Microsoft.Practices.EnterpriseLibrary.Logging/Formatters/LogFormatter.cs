// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.Formatters.LogFormatter (not served):
// the base class of custom formatters such as LogFileFormatter.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    /// <summary>
    /// Base class of log formatters.
    /// </summary>
    public abstract class LogFormatter : ILogFormatter
    {
        /// <inheritdoc/>
        public abstract string Format(LogEntry log);
    }
}
