// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.LogWriter (not served):
// the entry point that writes log entries.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Writes log entries.
    /// </summary>
    public abstract class LogWriter : IDisposable
    {
        /// <summary>
        /// Writes the entry to the sources of its categories.
        /// </summary>
        /// <param name="log">The entry.</param>
        public abstract void Write(LogEntry log);

        /// <summary>
        /// Releases the writer's sources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the writer's sources.
        /// </summary>
        /// <param name="disposing">true when called from Dispose.</param>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
