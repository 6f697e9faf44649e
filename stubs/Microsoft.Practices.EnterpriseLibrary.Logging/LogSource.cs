// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.LogSource (not served):
// a named source that hands each entry to its System.Diagnostics trace listeners.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// A named set of trace listeners that receive the entries of one category.
    /// </summary>
    public class LogSource : IDisposable
    {
        private readonly List<TraceListener> listeners;

        private readonly SourceLevels level;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogSource"/> class with no listeners.
        /// </summary>
        /// <param name="name">The name.</param>
        public LogSource(string name)
            : this(name, new List<TraceListener>(), SourceLevels.All)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogSource"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="traceListeners">The listeners that receive the entries.</param>
        /// <param name="level">The levels that pass.</param>
        public LogSource(string name, IEnumerable<TraceListener> traceListeners, SourceLevels level)
        {
            this.Name = name;
            this.listeners = new List<TraceListener>(traceListeners);
            this.level = level;
        }

        /// <summary>Gets the name.</summary>
        public string Name { get; private set; }

        /// <summary>
        /// Hands the entry, if its type is among the source's levels, to every listener, flushing each one after.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="id">The event id.</param>
        /// <param name="logEntry">The entry.</param>
        internal void TraceData(TraceEventType eventType, int id, LogEntry logEntry)
        {
            if (((int)this.level & (int)eventType) == 0)
            {
                return;
            }

            var cache = new TraceEventCache();
            foreach (var listener in this.listeners)
            {
                if (listener.IsThreadSafe)
                {
                    listener.TraceData(cache, this.Name, eventType, id, logEntry);
                    listener.Flush();
                }
                else
                {
                    lock (listener)
                    {
                        listener.TraceData(cache, this.Name, eventType, id, logEntry);
                        listener.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the listeners.
        /// </summary>
        public void Dispose()
        {
            foreach (var listener in this.listeners)
            {
                listener.Dispose();
            }
        }
    }
}
