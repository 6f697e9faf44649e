using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Logging;

using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using static Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages;
using Ralsatra.ApplicationFramework.Foundation.Utility.Settings;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// enterprise library logger adapter
    /// </summary>
    public class EnterpriseLibraryLoggerAdapter : IRalsatraLoggerFacade, IDisposable
    {
        /// <summary>
        /// holds maximum Log file size in MB
        /// </summary>
        private int maxLogFileSizeInMBytes;

        /// <summary>
        /// holds Maximum number of logfiles
        /// </summary>
        private int maxNoOfLogFiles;

        /// <summary>
        /// Holds name of the current user
        /// </summary>
        private string currentUserName = string.Empty;

        /// <summary>
        /// holds error log source
        /// </summary>
        private LogSource errorLogSource;

        /// <summary>
        /// holds log sources
        /// </summary>
        private IDictionary<string, LogSource> logSources;

        /// <summary>
        /// is disposed flag
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Holds a dictionary of log sinks having associated log configurations
        /// </summary>
        private readonly Dictionary<ILogSink, IList<RalsatraLogSinkConfiguration>> logSinks2Configuration = new Dictionary<ILogSink, IList<RalsatraLogSinkConfiguration>>();

        /// <summary>
        /// Holds the object that provides for IVD protection of Log files.
        /// </summary>
        private IFileIntegrityProvider fileIntegrityProvider;

        /// <summary>
        /// Null means no overrides, so every sink names its file after its LogDestination.
        /// RegisterLogSink reads this map, so it must be set before the default sinks are
        /// registered.
        /// </summary>
        private Dictionary<RalsatraLogDestination, string> nonDefaultLogFileNameSuffixes = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterpriseLibraryLoggerAdapter"/> class.
        /// </summary>
        public EnterpriseLibraryLoggerAdapter()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterpriseLibraryLoggerAdapter"/> class.
        /// </summary>
        /// <param name="nonDefaultLogFileNameSuffixes">a dictionary to translate non-default log destinations to a specific log file suffixe</param>
        public EnterpriseLibraryLoggerAdapter(Dictionary<RalsatraLogDestination, string> nonDefaultLogFileNameSuffixes)
        {
            // This must come first. RegisterDefaultLogSinks applies the suffix overrides, and
            // Initialize then fixes each sink's file name.
            this.nonDefaultLogFileNameSuffixes = nonDefaultLogFileNameSuffixes;

            RegisterDefaultLogSinks();

            // This only fills the adapter's fields and pushes nothing to the sinks. Each sink
            // already read the same settings in its own constructor.
            BuildLogSettings();
        }

        /// <summary>
        /// Unregisters every sink, shutting each one down first.
        /// </summary>
        public void Shutdown()
        {
            var count = RegisteredLogSinks.Count();
            // RegisteredLogSinks returns a fresh, shorter list after each removal. Counting down
            // keeps index i inside that list.
            for (int i = count - 1; i >= 0; i--)
            {
                UnregisterLogSink(RegisteredLogSinks[i]);
            }
        }

        /// <summary>
        /// Gets the registered log sinks.
        /// </summary>
        /// <value>The registered log sinks.</value>
        public IList<ILogSink> RegisteredLogSinks
        {
            get
            {
                // Returns a copy, so callers can unregister sinks while walking the result.
                return logSinks2Configuration.Keys.ToList();
            }
        }

        /// <summary>
        /// Gets or sets the max log file size in M bytes.
        /// </summary>
        /// <value>The max log file size in M bytes.</value>
        public int MaxLogFileSizeInMBytes
        {
            get
            {
                return maxLogFileSizeInMBytes;
            }

            // Applies only to sinks registered now. Sinks registered later keep the size read from
            // GlobalApplicationSettings.
            set
            {
                maxLogFileSizeInMBytes = value;

                // The cast relies on the listener being an RalsatraRollingFlatFileTraceListener,
                // the type LogSinkBase.Initialize creates.
                foreach (var sink in logSinks2Configuration.Keys)
                {
                    if (sink is LogSinkBase)
                    {
                        // if the sink isn't initalized, the trace listener is null.
                        // if so, initialize it
                        if (((LogSinkBase)sink).TraceListener == null)
                        {
                            ((LogSinkBase)sink).Initialize();
                        }

                        ((RalsatraRollingFlatFileTraceListener)((LogSinkBase)sink).TraceListener).RollSizeMB = maxLogFileSizeInMBytes;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the max log file size in num files.
        /// </summary>
        /// <value>The max number of log files.</value>
        public int MaxNoOfLogFiles
        {
            get
            {
                return maxNoOfLogFiles;
            }

            // As with the size, only sinks registered now receive the new file count.
            set
            {
                maxNoOfLogFiles = value;

                foreach (var sink in logSinks2Configuration.Keys)
                {
                    if (sink is LogSinkBase)
                    {
                        // if the sink isn't initalized, the trace listener is null.
                        // if so, initialize it
                        if (((LogSinkBase)sink).TraceListener == null)
                        {
                            ((LogSinkBase)sink).Initialize();
                        }

                        ((RalsatraRollingFlatFileTraceListener)((LogSinkBase)sink).TraceListener).MaxRollFiles = maxNoOfLogFiles;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the current user.
        /// </summary>
        /// <value>The name of the current user.</value>
        public string CurrentUserName
        {
            get
            {
                return this.currentUserName;
            }

            // The name is stamped by each sink's formatter. The cast relies on
            // CreateLogFileFormatter returning a LogFileFormatter.
            set
            {
                this.currentUserName = value;

                foreach (var sink in logSinks2Configuration.Keys)
                {
                    if (sink is LogSinkBase)
                    {
                        // if the sink isn't initalized, the trace listener is null.
                        // if so, initialize it
                        if (((LogSinkBase)sink).TraceListener == null)
                        {
                            ((LogSinkBase)sink).Initialize();
                        }

                        ((LogFileFormatter)(((LogSinkBase)sink).TraceListener.Formatter)).CurrentUserName = value;
                    }
                }
            }
        }

        /// <summary>
        /// Logs the specified log entry with the given log level and log category.
        /// </summary>
        /// <param name="level">The log level of the log message.</param>
        /// <param name="category">The log category of the log message.</param>
        /// <param name="messageWrapper">The log message wrapper.</param>
        /// <remarks>This method should be the only method to log Messages.</remarks>
        public void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper)
        {
            // This check runs first so the message text is not built when no sink would accept the
            // entry.
            if (IsLogEnabled(level, category))
            {
                // Invariant culture keeps log text the same whatever the UI culture.
                var logMessage = messageWrapper.ToString(CultureInfo.InvariantCulture);

                this.LogString(level, category, logMessage);
            }
        }

        /// <summary>
        /// Logs the string.
        /// </summary>
        /// <param name="level">The log level.</param>
        /// <param name="category">The category.</param>
        /// <param name="logMessage">The log message.</param>
        protected void LogString(RalsatraLogLevel level, RalsatraLogCategory category, string logMessage)
        {
            if (this.logSinks2Configuration.Count > 0)
            {
                // One entry is shared by all sinks, so every file gets the same text and local
                // timestamp.
                var logEntry = new RalsatraLogEntry
                               {
                                   Category = category,
                                   Level = level,
                                   Message = logMessage,
                                   Timestamp = DateTime.Now,
                               };

                foreach (var logSink in this.logSinks2Configuration.Keys)
                {
                    // Each sink filters on its own. An AuditTrail entry at Information reaches
                    // both the main and the IVD log.
                    if (IsLogEnabled4LogSink(logSink, level, category))
                    {
                        logSink.LogMessage(logEntry);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether this log is enabled for the specified log level and log category.
        /// </summary>
        /// <param name="level">The log level.</param>
        /// <param name="category">The log category.</param>
        /// <returns>
        ///     <c>true</c> if [is log enabled] [the specified level]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category)
        {
            return IsLogEnabled4LogSinks(level, category);
        }

        /// To be able to log all Exceptions
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "We need to handle all exceptions here.")]
        public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException)
        {
            // Writes an extra Error entry under the same category just before the exception
            // itself.
            if (ignoreException)
            {
                // log that this exception is just logged for IPH purposes
                this.Log(RalsatraLogLevel.Error, category, new RalsatraMessage(MessageKeys.EnterpriseLibraryLoggerAdapter_IgnoreException));
            }

            Log(category, ex);
        }

        /// <summary>
        /// loggs the the specified exception
        /// </summary>
        /// <param name="category">Log Category</param>
        /// <param name="ex">Exception to be logged</param>
        /// To be able to log all Exceptions
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "We need to handle all exceptions here.")]
        public void Log(RalsatraLogCategory category, Exception ex)
        {
            Log(category, ex, ExceptionOutputModes.MessageTextAndClassNameAndHeaderAndStackTrace);
        }

        /// <summary>
        /// Logs the specified exception.
        /// </summary>
        /// <param name="category">The log category.</param>
        /// <param name="ex">The exception.</param>
        /// <param name="exceptionOutputModes">The exception output modes.</param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "We need to handle all exceptions here.")]
        public void Log(RalsatraLogCategory category, Exception ex, ExceptionOutputModes exceptionOutputModes)
        {
            // Exceptions are always logged at Error. There is no IsLogEnabled pre-check here, but
            // LogString still filters per sink.
            var exceptionMessage = RalsatraException.ToString(CultureInfo.InvariantCulture, ex, exceptionOutputModes);

            this.LogString(RalsatraLogLevel.Error, category, exceptionMessage);
        }

        /// <summary>
        /// Registers the log sink.
        /// </summary>
        /// <param name="sink">The sink to be registered.</param>
        /// <param name="logSinkConfigurations">The log sink configurations.</param>
        public void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations)
        {
            // A sink already registered is left as it is, and the configurations passed on the
            // second call are dropped.
            if (this.logSinks2Configuration.ContainsKey(sink) == false)
            {
                // The suffix must be set before Initialize, because Initialize builds the file
                // name from it. A sink that is already initialized keeps its old file name.
                if (sink is LogSinkBase)
                {
                    //Overwrite Logfile prefix with given prefix
                    if (this.nonDefaultLogFileNameSuffixes != null && this.nonDefaultLogFileNameSuffixes.Keys.Contains(((LogSinkBase)sink).LogDestination))
                    {
                        ((LogSinkBase)sink).LogFileSuffix = this.nonDefaultLogFileNameSuffixes[((LogSinkBase)sink).LogDestination];
                    }

                    // if the sink isn't initalized, the trace listener is null.
                    // if so, initialize it
                    if (((LogSinkBase)sink).TraceListener == null)
                    {
                        ((LogSinkBase)sink).Initialize();
                    }

                    foreach (var configuation in logSinkConfigurations)
                    {
                        // Adds one source per configured category, named by the category's enum
                        // name, all writing to the sink's single listener. SourceLevels.All leaves
                        // level filtering to the adapter's configurations. With the Dictionary
                        // that LogSinkBase creates, listing a category twice throws
                        // ArgumentException.
                        var source = new LogSource(configuation.LogCategory.ToString(), new List<System.Diagnostics.TraceListener> { ((LogSinkBase)sink).TraceListener }, System.Diagnostics.SourceLevels.All);

                        // attach log sources to log sink
                        ((LogSinkBase)sink).LogSources.Add(source.Name, source);
                    }
                }

                // The provider can still be null at this point, since the constructor registers
                // the defaults. SetIntegrityService applies it again later.
                if (sink is IvdLogSink)
                {
                    ApplyIntegrityServiceToRegisteredIvdLogSink((IvdLogSink)sink);
                }

                // The sink is added to the map last, so it is not registered if the steps above
                // throw.
                this.logSinks2Configuration.Add(sink, logSinkConfigurations);
            }
        }

        /// <summary>
        /// Unregisters the log sink.
        /// </summary>
        /// <param name="sink">The sink.</param>
        public void UnregisterLogSink(ILogSink sink)
        {
            // An unknown sink is ignored. The sink is shut down but not disposed.
            if (this.logSinks2Configuration.ContainsKey(sink))
            {
                if (sink is LogSinkBase)
                {
                    ((LogSinkBase)sink).ShutDown();
                }

                this.logSinks2Configuration.Remove(sink);
            }
        }

        /// <summary>
        /// Unregisters all log sinks.
        /// </summary>
        public void UnregisterAllLogSinks()
        {
            // This loop shuts sinks down rather than calling UnregisterLogSink, which would change
            // the dictionary during enumeration. The map is cleared once afterwards.
            foreach (var sink in logSinks2Configuration.Keys)
            {
                if (sink is LogSinkBase)
                {
                    ((LogSinkBase)sink).ShutDown();
                }
            }

            this.logSinks2Configuration.Clear();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        ///   <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // This releases only the adapter's own log sources. Registered sinks are not shut down
            // here; Shutdown or UnregisterAllLogSinks does that.
            if (this.isDisposed == false)
            {
                if (disposing)
                {
                    // release log sources
                    if (this.errorLogSource != null)
                    {
                        this.errorLogSource.Dispose();
                        this.errorLogSource = null;
                    }

                    if (this.logSources != null)
                    {
                        foreach (var logSource in this.logSources.Values)
                        {
                            logSource.Dispose();
                        }

                        this.logSources.Clear();
                    }
                }

                this.isDisposed = true;
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="EnterpriseLibraryLoggerAdapter"/> class.
        /// </summary>
        ~EnterpriseLibraryLoggerAdapter()
        {
            // From the finalizer only the disposed flag is set, because managed objects may
            // already be finalized.
            this.Dispose(false);
        }

        /// <summary>
        /// Sets the IntegrityService and applies it to an already registered IVD log sink.
        /// </summary>
        /// <param name="fileIntegrityServiceParam">The file integrity service param.</param>
        public void SetIntegrityService(IFileIntegrityProvider fileIntegrityServiceParam)
        {
            // A null provider is stored and passed on as it is.
            fileIntegrityProvider = fileIntegrityServiceParam;

            // Check if we can find an already existing IVD Log Sink.
            var ivdLogSink = RegisteredLogSinks.Where(s => s is IvdLogSink).FirstOrDefault() as IvdLogSink;

            // Only the first registered IVD sink receives the provider. If no IVD sink is
            // registered, only the field is updated.
            ApplyIntegrityServiceToRegisteredIvdLogSink(ivdLogSink);
        }

        /// <summary>
        /// Applies the integrity service to the specified IVD log sink,
        /// if it is not null.
        /// </summary>
        /// <param name="ivdLogSink">The ivd log sink.</param>
        private void ApplyIntegrityServiceToRegisteredIvdLogSink(IvdLogSink ivdLogSink)
        {
            // Apply the integrity service to the existing IVD Log Sink,
            // if it was found.
            if (ivdLogSink != null)
            {
                ((RalsatraRollingFlatFileTraceListener)ivdLogSink.TraceListener).SetIntegrityService(fileIntegrityProvider);
            }
        }

        /// <summary>
        /// Registers the default log sinks.
        /// </summary>
        public void RegisterDefaultLogSinks()
        {
            // The map is emptied first, so afterwards only the four sinks below are registered.
            logSinks2Configuration.Clear();

            // HardwareLogSink - special pupose
            var hardwareLogSink = new HardwareLogSink();
            // The hardware log receives only the HardwareCommunication category.
            this.RegisterLogSink(
                                 hardwareLogSink,
                                 new List<RalsatraLogSinkConfiguration>
                                 {
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.HardwareCommunication, RalsatraLogLevel.Information),
                                 });

            // Main log -- the "one each" logsink
            var mainLogSink = new MainLogSink();
            // The main log covers every category except HardwareCommunication.
            this.RegisterLogSink(
                                 mainLogSink,
                                 new List<RalsatraLogSinkConfiguration>
                                 {
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.AuditTrail, RalsatraLogLevel.Information),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.Other, RalsatraLogLevel.Information),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.Persistence, RalsatraLogLevel.Information),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.Service, RalsatraLogLevel.Information),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.Presentation, RalsatraLogLevel.Information),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.User, RalsatraLogLevel.Information),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.WpfTrace, RalsatraLogLevel.Information),
                                 });

            // IVD Log -- an Audit Trail Log.
            var ivdLogSink = new IvdLogSink();

            // Audit-trail entries therefore go to both the main log and the IVD log.
            this.RegisterLogSink(
                                 ivdLogSink,
                                 new List<RalsatraLogSinkConfiguration>
                                 {
                                     // Audit Trail is only Log Category for IVD Log. 
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.AuditTrail, RalsatraLogLevel.Information),
                                 });

            ////Error Log -- extra logsink for each log category logging Error into file named: {prefix}-Error.log
            var errorLogSink = new ErrorLogSink();

            // This is the only sink below Information that receives HardwareCommunication, so
            // hardware errors reach both the hardware log and this one.
            this.RegisterLogSink(
                                 errorLogSink,
                                 new List<RalsatraLogSinkConfiguration>
                                 {
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.AuditTrail, RalsatraLogLevel.Error),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.Other, RalsatraLogLevel.Error),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.Persistence, RalsatraLogLevel.Error),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.Service, RalsatraLogLevel.Error),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.Presentation, RalsatraLogLevel.Error),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.User, RalsatraLogLevel.Error),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.WpfTrace, RalsatraLogLevel.Error),
                                     new RalsatraLogSinkConfiguration(RalsatraLogCategory.HardwareCommunication, RalsatraLogLevel.Error), 
                                 });
        }

        /// <summary>
        /// Builds the log settings from app.config
        /// </summary>
        private void BuildLogSettings()
        {
            // These are plain field writes, not the property setters, so no sink is touched.
            this.maxLogFileSizeInMBytes = GlobalApplicationSettings.MaxLogFileSizeInMB;
            this.maxNoOfLogFiles = GlobalApplicationSettings.MaxNoOfLogFiles;
        }

        /// <summary>
        /// Determines whether [is log enabled4 log sinks] [the specified level].
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="category">The category.</param>
        /// <returns>
        ///     <c>true</c> if [is log enabled4 log sinks] [the specified level]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsLogEnabled4LogSinks(RalsatraLogLevel level, RalsatraLogCategory category)
        {
            var isEnabled = false;

            foreach (var logSink in this.logSinks2Configuration.Keys)
            {
                // OR-combines all sinks, with no short-circuit. With no sinks registered the
                // result is false.
                isEnabled |= this.IsLogEnabled4LogSink(logSink, level, category);
            }

            return isEnabled;
        }

        /// <summary>
        /// Determines whether log is enabled in the specified log sink.
        /// </summary>
        /// <param name="logSink">The log sink.</param>
        /// <param name="level">The level.</param>
        /// <param name="category">The category.</param>
        /// <returns>
        /// 	<c>true</c> if [is log enabled4 log sink] [the specified level]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsLogEnabled4LogSink(ILogSink logSink, RalsatraLogLevel level, RalsatraLogCategory category)
        {
            var isEnabled = false;

            // The indexer throws KeyNotFoundException for a sink that is not registered. Callers
            // only pass keys taken from this map.
            var configurations = this.logSinks2Configuration[logSink];

            if (configurations != null)
            {
                // The configured level works as a threshold. An entry passes when its category
                // matches and its level value is at most the configured one.
                isEnabled = configurations
                    .Where(configuration => (configuration.LogCategory == category) && (configuration.LogLevel >= level))
                    .Count() > 0;
            }

            return isEnabled;
        }
    }
}
