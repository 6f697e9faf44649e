// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners.FormattedTextWriterTraceListener
// (not served): a System.Diagnostics text writer listener that writes each log entry as one line made by its formatter.
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    /// <summary>
    /// Writes log entries, formatted by its <see cref="Formatter"/>, to a text writer.
    /// </summary>
    public class FormattedTextWriterTraceListener : TextWriterTraceListener
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormattedTextWriterTraceListener"/> class writing to a text writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="formatter">The formatter.</param>
        public FormattedTextWriterTraceListener(TextWriter writer, ILogFormatter formatter)
            : base(writer)
        {
            this.Formatter = formatter;
        }

        /// <summary>
        /// Gets or sets the formatter.
        /// </summary>
        public ILogFormatter Formatter { get; set; }

        /// <summary>
        /// Writes a log entry as the formatter's text; other data as System.Diagnostics writes it.
        /// </summary>
        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            var logEntry = data as LogEntry;
            if (logEntry != null && this.Formatter != null)
            {
                if (this.Filter == null || this.Filter.ShouldTrace(eventCache, source, eventType, id, null, null, data, null))
                {
                    this.WriteLine(this.Formatter.Format(logEntry));
                }
            }
            else
            {
                base.TraceData(eventCache, source, eventType, id, data);
            }
        }

        /// <summary>
        /// Roots a relative file name at the application's base directory and creates its folder.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns>The rooted file name.</returns>
        protected static string RootFileNameAndEnsureTargetFolderExists(string fileName)
        {
            var rootedFileName = fileName;
            if (!Path.IsPathRooted(rootedFileName))
            {
                rootedFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, rootedFileName);
            }

            var directory = Path.GetDirectoryName(rootedFileName);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            return rootedFileName;
        }
    }
}
