// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.Formatters.ILogFormatter (not served):
// turns a log entry into the text a trace listener writes.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    /// <summary>
    /// Formats log entries.
    /// </summary>
    public interface ILogFormatter
    {
        /// <summary>
        /// Formats the entry.
        /// </summary>
        /// <param name="log">The entry.</param>
        /// <returns>The text.</returns>
        string Format(LogEntry log);
    }
}
