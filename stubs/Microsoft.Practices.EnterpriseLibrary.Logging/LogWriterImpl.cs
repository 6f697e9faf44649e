// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.LogWriterImpl (not served):
// filters each entry, then hands it to the log sources of its categories (and to the all-events source),
// or to the not-processed source when none of its categories has a source.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Writes log entries to the log sources named by their categories.
    /// </summary>
    public class LogWriterImpl : LogWriter
    {
        private readonly ICollection<ILogFilter> filters;

        /// <summary>
        /// The sources by category name. The dictionary is kept, not copied: sources added to it later
        /// receive entries too.
        /// </summary>
        private readonly IDictionary<string, LogSource> traceSources;

        private readonly LogSource allEventsTraceSource;
        private readonly LogSource notProcessedTraceSource;
        private readonly LogSource errorsTraceSource;
        private readonly string defaultCategory;
        private readonly bool logWarningsWhenNoCategoriesMatch;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogWriterImpl"/> class.
        /// </summary>
        /// <param name="filters">The filters every entry must pass.</param>
        /// <param name="traceSources">The sources by category name.</param>
        /// <param name="allEventsTraceSource">The source that receives every entry that passes the filters.</param>
        /// <param name="notProcessedTraceSource">The source for entries none of whose categories has a source.</param>
        /// <param name="errorsTraceSource">The source for warnings and errors of the writer itself.</param>
        /// <param name="defaultCategory">The category given to entries that have none.</param>
        /// <param name="tracingEnabled">Whether the Tracer's activity entries are written; this stand-in has no Tracer, so it is not kept.</param>
        /// <param name="logWarningsWhenNoCategoriesMatch">Whether a category with no source is reported to the errors source.</param>
        public LogWriterImpl(
            ICollection<ILogFilter> filters,
            IDictionary<string, LogSource> traceSources,
            LogSource allEventsTraceSource,
            LogSource notProcessedTraceSource,
            LogSource errorsTraceSource,
            string defaultCategory,
            bool tracingEnabled,
            bool logWarningsWhenNoCategoriesMatch)
        {
            this.filters = filters ?? new ILogFilter[0];
            this.traceSources = traceSources ?? new Dictionary<string, LogSource>();
            this.allEventsTraceSource = allEventsTraceSource;
            this.notProcessedTraceSource = notProcessedTraceSource;
            this.errorsTraceSource = errorsTraceSource;
            this.defaultCategory = defaultCategory;
            this.logWarningsWhenNoCategoriesMatch = logWarningsWhenNoCategoriesMatch;
        }

        /// <inheritdoc/>
        public override void Write(LogEntry log)
        {
            if (log == null)
            {
                return;
            }

            if (log.Categories == null || log.Categories.Count == 0)
            {
                log.Categories = new List<string> { this.defaultCategory };
            }

            if (this.filters.Any(f => !f.Filter(log)))
            {
                return;
            }

            try
            {
                var matching = new List<LogSource>();
                var missing = new List<string>();
                foreach (var category in log.Categories)
                {
                    LogSource source;
                    if (category != null && this.traceSources.TryGetValue(category, out source))
                    {
                        matching.Add(source);
                    }
                    else
                    {
                        missing.Add(category);
                    }
                }

                if (this.allEventsTraceSource != null)
                {
                    this.allEventsTraceSource.TraceData(log.Severity, log.EventId, log);
                }

                if (matching.Count == 0)
                {
                    if (this.notProcessedTraceSource != null)
                    {
                        this.notProcessedTraceSource.TraceData(log.Severity, log.EventId, log);
                    }
                }
                else
                {
                    foreach (var source in matching)
                    {
                        source.TraceData(log.Severity, log.EventId, log);
                    }
                }

                if (missing.Count > 0 && this.logWarningsWhenNoCategoriesMatch)
                {
                    this.ReportError(
                        TraceEventType.Warning,
                        string.Format(CultureInfo.InvariantCulture, "No log source is configured for the categories '{0}' of the entry '{1}'.", string.Join(", ", missing), log.Message));
                }
            }
            catch (Exception ex)
            {
                this.ReportError(TraceEventType.Error, string.Format(CultureInfo.InvariantCulture, "Writing the entry '{0}' failed: {1}", log.Message, ex));
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var source in this.traceSources.Values)
                {
                    source.Dispose();
                }

                foreach (var source in new[] { this.allEventsTraceSource, this.notProcessedTraceSource, this.errorsTraceSource }.Distinct())
                {
                    if (source != null)
                    {
                        source.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Writes a warning or error of the writer itself to the errors source.
        /// </summary>
        private void ReportError(TraceEventType severity, string message)
        {
            if (this.errorsTraceSource != null)
            {
                try
                {
                    this.errorsTraceSource.TraceData(severity, 0, new LogEntry(message, this.defaultCategory, 0, 0, severity, string.Empty, null));
                }
                catch (Exception)
                {
                    // The errors source itself failed; there is nowhere left to report to.
                }
            }
        }
    }
}
