// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.Filters.ILogFilter (not served):
// a filter a log entry must pass before it is written.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Filters
{
    /// <summary>
    /// Decides whether a log entry is written.
    /// </summary>
    public interface ILogFilter
    {
        /// <summary>
        /// Tells whether the entry passes.
        /// </summary>
        /// <param name="log">The entry.</param>
        /// <returns>true when the entry is written.</returns>
        bool Filter(LogEntry log);
    }
}
