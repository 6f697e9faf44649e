using System;

using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// IRalsatraLoggerFacade code contract.
    /// </summary>
    internal abstract class IRalsatraLoggerFacadeCodeContract : IRalsatraLoggerFacade
    {
        /// <summary>
        /// Logs a message of a given log level in a given log category.
        /// </summary>
        /// <param name="level">Enumeration value of the log level.</param>
        /// <param name="category">Enumeration value of the log category.</param>
        /// <param name="messageWrapper">Expression of type LocalizedString denoting the literal to be logged.</param>
        /// <exception cref="ArgumentException">Thrown for unknown or not yet supported log level or log category.</exception>
        public void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper)
        { return; }

        /// <summary>
        /// Logs an exception with message in a given log category at log level <code>RalsatraLogLevel.Error</code>.
        /// </summary>
        /// <param name="category">Enumeration value of the log category.</param>
        /// <param name="ex">Information about the thrown exception.</param>
        /// <exception cref="ArgumentException">Thrown for unknown or not yet supported log level or log category.</exception>
        public void Log(RalsatraLogCategory category, Exception ex)
        { return; }

        /// <summary>
        /// Logs an exception with message in a given log category at log level <code>RalsatraLogLevel.Error</code>.
        /// </summary>
        /// <param name="category">Enumeration value of the log category.</param>
        /// <param name="ex">Information about the thrown exception.</param>
        /// <param name="ignoreException">if set to <c>true</c> [ignore exception].</param>
        /// <exception cref="System.ArgumentException">Thrown for unknown or not yet supported log level or log category.</exception>
        /// <remarks>
        /// Only to be used in cases where throwing exceptions would cause irreversible changes in instrument hardware states.
        /// </remarks>
        public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException)
        { return; }

        /// <summary>
        /// Determines whether a log for a given log category and log level is enabled.
        /// </summary>
        /// <param name="level">Enumeration value of the log level.</param>
        /// <param name="category">Enumeration value of the log category.</param>
        /// <returns>True when logging is enabled.</returns>
        /// <exception cref="ArgumentException">Thrown for unknown or not yet supported log level or log category.</exception>
        public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category)
        {
            // This is just here to make the C# compiler happy.
            // (Either this "return" or a default, empty constructor is required to avoid compiling errors).
            return true;
        }

        /// <summary>
        /// Registers the new log sink to logging.
        /// This function is intended to be used by automation software only.
        /// All other software should only call this function once at the application start when configuring the logging.
        /// </summary>
        /// <param name="sink">The log sink.</param>
        /// <param name="logSinkConfigurations">Collection of the new log sink configurations.</param>
        /// <exception cref="System.ArgumentNullException">sink
        /// or
        /// logSinkConfigurations</exception>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">Thrown when required parameter is missing in the configuration.</exception>
        /// <exception cref="ArgumentException">Thrown for unknown or not yet supported log level or log category.</exception>
        public void RegisterLogSink(
            ILogSink sink
            , IList<RalsatraLogSinkConfiguration> logSinkConfigurations)
        { return; }

        /// <summary>
        /// Unregisters the log sink from logging.
        /// </summary>
        /// <param name="sink">The log sink.</param>
        /// <exception cref="ArgumentNullException">sink</exception>
        public void UnregisterLogSink(ILogSink sink)
        { return; }
    }
}
