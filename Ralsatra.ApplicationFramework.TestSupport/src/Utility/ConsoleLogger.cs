using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.TestSupport.Resources;

namespace Ralsatra.ApplicationFramework.TestSupport.Utility {
    // NOTE: this has to be used only for testing. Do not use for production.
    /// <summary>   Simple console log entries.</summary>
    public class ConsoleLogger : IRalsatraLoggerFacade {
        /// <summary>
        /// Messages are kept in an observable collection so a test can read them afterwards or
        /// watch for additions while the code under test runs.
        /// </summary>
        private readonly ObservableCollection<string> logMessages = new ObservableCollection<string>();

        /// <summary>   Console log messages.</summary>
        public ObservableCollection<string> LogMessages {
            get { return logMessages; }
        }

        /// <summary>   Gets whether or not logging is enabled or not.</summary>
        /// <param name="level">    The RalsatraLogLevel to be tested.</param>
        /// <param name="category"> The Category to be tested.</param>
        /// <returns>true if the specified log level is enabled.</returns>
        public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category) {
            // Every level and category reports enabled, so callers that check this first never
            // skip building a message in tests.
            return true;
        }

        /// <summary>   Writes a log entry from an exception.</summary>
        /// <param name="category"> The Category of the entry.</param>
        /// <param name="ex">       The exception.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303", Justification = "TK: The fixed format rules are acceptable here. They are not meant for localization.")]
        public void Log(RalsatraLogCategory category, Exception ex) {
            // Exceptions are always recorded at Error level, and only their message text is kept;
            // the stack trace is not written.
            Log(RalsatraLogLevel.Error, category, new RalsatraMessage(Strings.MessageKeys.LogMessage_ExceptionFormat, ex.Message));
        }

        /// <summary>   Write a log entry from an exception.</summary>
        /// <param name="category">     The Category of the entry.</param>
        /// <param name="ex">           The exception.</param>
        /// <param name="ignoreException">  True to ignore the exception, false to display it.</param>
        /// <remarks>
        /// Use this method ONLY if you intend on ignoring the exception. Otherwise use the method
        /// without the ignoreException argument.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "We need to handle all exceptions here.")]
        public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException) {
            if (ignoreException) {
                // The debug note is written before the exception entry, so an ignored exception
                // yields two entries, with the exception itself still at Error level.
                Log(RalsatraLogLevel.Debug, category, new RalsatraMessage(Strings.MessageKeys.EnterpriseLibraryLoggerAdapter_IgnoreException));
            }

            Log(category, ex);
        }

        /// <summary>   Logs the message.</summary>
        /// <param name="level">    Log level.</param>
        /// <param name="category"> category of the log entry.</param>
        /// <param name="messageWrapper">   message wrapper. Must not be null.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303", Justification = "TK: The fixed format rules are acceptable here. They are not meant for localization.")]
        public void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper) {
            // Entries at level None are dropped from both the collection and the console.
            if (level != RalsatraLogLevel.None) {
                // The collection entry carries level and category and is formatted with the
                // invariant culture, so tests can compare strings independent of the machine
                // culture; the console line carries only the message text.
                logMessages.Add(StringFormatter.Format(CultureInfo.InvariantCulture, "Level: {0}, Category: {1}, Message: {2}", level, category, messageWrapper.ToString(CultureInfo.InvariantCulture)));
                Console.WriteLine(messageWrapper.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>   Registers a log sink.</summary>
        /// <param name="sink">                     The sink.</param>
        /// <param name="logSinkConfigurations">    The log sink configurations.</param>
        public void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations) {
            // Sinks are not supported; any attempt to register or unregister one fails at once
            // instead of being silently ignored.
            throw new NotSupportedException();
        }

        /// <summary>   Unregisters the given log sink from logging.</summary>
        /// <param name="sink"> The sink.</param>
        public void UnregisterLogSink(ILogSink sink) {
            throw new NotSupportedException();
        }
    }
}
