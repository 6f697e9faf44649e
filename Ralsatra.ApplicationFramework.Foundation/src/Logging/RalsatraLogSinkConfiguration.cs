namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Helper class to configure the log sink levels for log categories.
    /// </summary>
    public class RalsatraLogSinkConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraLogSinkConfiguration"/> class.
        /// </summary>
        /// <param name="category">The log category/ <see cref="RalsatraLogCategory"/>.</param>
        /// <param name="level">The log level/<see cref="RalsatraLogLevel"/>.</param>
        public RalsatraLogSinkConfiguration(RalsatraLogCategory category, RalsatraLogLevel level)
        {
            // Each configuration pairs one category with one level. A sink registered with a list
            // of these gets its levels set per category, and the values are stored here without
            // any checks.
            this.LogCategory = category;
            this.LogLevel = level;
        }

        /// <summary>
        /// Gets or sets the log category.
        /// </summary>
        /// <value>
        /// The log category.
        /// </value>
        public RalsatraLogCategory LogCategory { get; set; }

        /// <summary>
        /// Gets or sets the log level.
        /// </summary>
        /// <value>
        /// The log level.
        /// </value>
        public RalsatraLogLevel LogLevel { get; set; }
    }
}
