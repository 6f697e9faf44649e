using System;

namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Public class to represent a LogEntry including only simple types
    /// and allows client to evaluate the results
    /// that are necessary in automated tests.
    /// </summary>
    public class RalsatraLogEntry
    {
        /// <summary>
        /// Gets or sets the message of the log entry.
        /// </summary>
        /// <value>
        /// The message of the log entry.
        /// </value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the log level of the log entry.
        /// </summary>
        /// <value>
        /// The log level of the log entry.
        /// </value>
        public RalsatraLogLevel Level { get; set; }

        /// <summary>
        /// Gets or sets the log category of the log entry.
        /// </summary>
        /// <value>
        /// The log category of the log entry.
        /// </value>
        public RalsatraLogCategory Category { get; set; }

        /// <summary>
        /// Gets or sets the timestamp of the log entry.
        /// </summary>
        /// <value>
        /// The timestamp of the log entry.
        /// </value>
        public DateTime Timestamp { get; set; }
    }
}
