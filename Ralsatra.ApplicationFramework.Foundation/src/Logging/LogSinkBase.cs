using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Settings;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// log sink base
    /// </summary>
    public abstract class LogSinkBase : ILogSink, IDisposable
    {
        /// <summary>
        /// the file naming pattern
        /// </summary>
        private const string RalsatraLogFileNameFormat = "{0}-{1}.log";

        /// <summary>
        /// the log file name date time pattern
        /// </summary>
        private const string LogFileNameDateTimePattern = "yyyyMMdd_HHmmss";

        /// <summary>
        /// Holds the directory path for log files.
        /// </summary>
        private readonly string logDirectory;

        /// <summary>
        /// Holds the logfile name prefix.
        /// </summary>
        private readonly string logFileNamePrefix;

        /// <summary>
        /// holds maximum Log file size in MB
        /// </summary>
        private readonly int maxLogFileSizeInMBytes;

        /// <summary>
        /// holds Maximum number of logfiles
        /// </summary>
        private readonly int maxNoOfLogFiles;

        /// <summary>
        /// Flag for marking if the logFileSuffix should be used as default LogDestination (flase) or 
        /// any other log file passed from constructor for defining different log sinks.
        /// </summary>
        protected bool logFileSuffixIsOverridden;

        /// <summary>
        /// Holds log file suffix
        /// </summary>
        private string logFileSuffix;

        /// <summary>
        /// holds the log writer instance
        /// </summary>
        private LogWriter logWriter;

        /// <summary>
        /// is disposed flag
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Gets the log destination.
        /// </summary>
        /// <value>The log destination.</value>
        public abstract RalsatraLogDestination LogDestination { get; }

        /// <summary>
        /// Gets or sets the log sources.
        /// </summary>
        /// <value>The log sources.</value>
        public IDictionary<string, LogSource> LogSources { get; protected set; }

        /// <summary>
        /// Gets or sets the log writer.
        /// </summary>
        /// <value>The log writer.</value>
        public LogWriter LogWriter
        {
            // Reading this property initializes the sink lazily, which also replaces
            // TraceListener.
            get
            {
                if (this.logWriter == null)
                {
                    this.Initialize();
                }

                return this.logWriter;
            }

            protected set
            {
                this.logWriter = value;
            }
        }

        /// <summary>
        /// Gets or sets the trace listener.
        /// </summary>
        /// <value>The trace listener.</value>
        public FormattedTextWriterTraceListener TraceListener { get; set; }

        public string LogFileSuffix
        {
            get
            {
                // Without an override the suffix is the LogDestination enum name. Setting it after
                // Initialize does not rename the file.
                return this.logFileSuffixIsOverridden ? this.logFileSuffix : this.LogDestination.ToString();
            }

            set
            {
                this.logFileSuffix = value;
                this.logFileSuffixIsOverridden = true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogSinkBase"/> class.
        /// </summary>
        protected LogSinkBase()
        {
            // These settings are captured once per sink. Later changes reach the sink only through
            // the adapter's setters.
            this.logDirectory = GlobalApplicationSettings.LogDirectoryPath;
            this.logFileNamePrefix = GlobalApplicationSettings.LogFileNamePrefix;
            this.maxLogFileSizeInMBytes = GlobalApplicationSettings.MaxLogFileSizeInMB;
            this.maxNoOfLogFiles = GlobalApplicationSettings.MaxNoOfLogFiles;

            this.LogSources = new Dictionary<string, LogSource>();
        }

        /// <summary>
        /// Creates the log file formatter.
        /// </summary>
        /// <returns>LogFileFormatter instance</returns>
        protected virtual LogFileFormatter CreateLogFileFormatter()
        {
            var parameters = new System.Collections.Specialized.NameValueCollection();

            return new LogFileFormatter(parameters);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
            // For example, prefix "App" with suffix "Error" gives "App-Error.log" in the log
            // directory.
            var logFileName = StringFormatter.Format(CultureInfo.InvariantCulture, RalsatraLogFileNameFormat, this.logFileNamePrefix, this.LogFileSuffix);

            // logging uses cached user name which may never be updated, therefore we are not able
            // to set correct username
            var formatter = this.CreateLogFileFormatter();

            // Prolog to file
            this.TraceListener = new RalsatraRollingFlatFileTraceListener(
                Path.Combine(this.logDirectory, logFileName),
                string.Empty,
                string.Empty,
                formatter,
                this.maxLogFileSizeInMBytes,
                this.maxNoOfLogFiles,
                LogFileNameDateTimePattern,
                RollFileExistsBehavior.Increment,
                RollInterval.None);

            // Log-LogSource Empty is always present.
            var emptyCategory = new LogSource("Empty");

            // Start with an empty Filter list.
            ILogFilter[] emptyLogFilters = new ILogFilter[0];

            // Create a new LogWriter with the defined List of Filters.
            this.LogWriter = new LogWriterImpl(
                emptyLogFilters,
                this.LogSources,
                emptyCategory,
                emptyCategory,
                emptyCategory,
                RalsatraLogCategory.Other.ToString(),
                true,
                true);
        }

        /// <summary>
        /// Logs the message.
        /// </summary>
        /// <param name="entry">The entry.</param>
        public virtual void LogMessage(RalsatraLogEntry entry)
        {
            // A missing writer or a null entry re-runs Initialize, which creates a new listener
            // and writer.
            if (entry == null || this.LogWriter == null)
            {
                this.Initialize();
            }

            // Entries at level None are never written.
            if (entry != null && this.LogWriter != null && entry.Level != RalsatraLogLevel.None)
            {
                // Verbose is the fallback for any level not listed below.
                var traceEventType = TraceEventType.Verbose;

                switch (entry.Level)
                {
                    case RalsatraLogLevel.Critical:
                        traceEventType = TraceEventType.Critical;
                        break;

                    case RalsatraLogLevel.Error:
                        traceEventType = TraceEventType.Error;
                        break;

                    case RalsatraLogLevel.Warning:
                        traceEventType = TraceEventType.Warning;
                        break;

                    case RalsatraLogLevel.Information:
                        traceEventType = TraceEventType.Information;
                        break;

                    case RalsatraLogLevel.Verbose:
                        traceEventType = TraceEventType.Verbose;
                        break;
                }

                // The numeric level becomes the entry's priority. The event id is 0 and the title
                // is empty.
                this.LogWriter.Write(
                    new LogEntry(
                        entry.Message,
                        entry.Category.ToString(),
                        (int)entry.Level,
                        0,
                        traceEventType,
                        string.Empty,
                        null));
            }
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
            if (this.isDisposed == false)
            {
                if (disposing)
                {
                    // ShutDown runs before the writer is disposed, so the listener and sources are
                    // released first.
                    this.ShutDown();

                    if (this.logWriter != null)
                    {
                        // logWriter is non-null here, so this getter does not re-initialize the
                        // sink.
                        this.LogWriter.Dispose();
                        this.LogWriter = null;
                    }
                }
                
                this.isDisposed = true;
            }
        }

        /// <summary>
        /// Shutdowns this instance.
        /// </summary>
        public void ShutDown()
        {
            // Only the rolling listener type gets an explicit Shutdown call.
            if ((this.TraceListener) is RalsatraRollingFlatFileTraceListener)
            {
                ((RalsatraRollingFlatFileTraceListener)this.TraceListener).Shutdown();
            }

            // release log sources
            if (this.LogSources != null)
            {
                foreach (var logSource in this.LogSources.Values)
                {
                    logSource.Dispose();
                }

                // Clearing lets the adapter add sources under the same category names again if the
                // sink is registered again.
                this.LogSources.Clear();
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="LogSinkBase"/> class.
        /// </summary>
        ~LogSinkBase()
        {
            // From the finalizer only the disposed flag is set. ShutDown and writer disposal run
            // only on an explicit Dispose.
            this.Dispose(false);
        }
    }
}
