// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry (not served):
// one log message with its categories, priority, event id, severity, title and extra properties.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// A log message and the information that goes with it.
    /// </summary>
    [Serializable]
    public class LogEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntry"/> class, stamped now (UTC).
        /// </summary>
        public LogEntry()
        {
            this.Message = string.Empty;
            this.Title = string.Empty;
            this.Categories = new List<string>();
            this.Severity = TraceEventType.Information;
            this.ExtendedProperties = new Dictionary<string, object>();
            this.TimeStamp = DateTime.UtcNow;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntry"/> class.
        /// </summary>
        /// <param name="message">The message; its text is taken from ToString.</param>
        /// <param name="category">The single category of the entry.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="eventId">The event id.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="title">The title.</param>
        /// <param name="properties">Extra properties; null gives an empty set.</param>
        public LogEntry(object message, string category, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
            : this()
        {
            this.Message = message == null ? string.Empty : message.ToString();
            this.Categories = new List<string> { category };
            this.Priority = priority;
            this.EventId = eventId;
            this.Severity = severity;
            this.Title = title;
            this.ExtendedProperties = properties ?? new Dictionary<string, object>();
        }

        /// <summary>Gets or sets the message text.</summary>
        public string Message { get; set; }

        /// <summary>Gets or sets the categories the entry is logged under.</summary>
        public ICollection<string> Categories { get; set; }

        /// <summary>Gets the categories as an array.</summary>
        public string[] CategoriesStrings
        {
            get { return this.Categories.ToArray(); }
        }

        /// <summary>Gets or sets the priority.</summary>
        public int Priority { get; set; }

        /// <summary>Gets or sets the event id.</summary>
        public int EventId { get; set; }

        /// <summary>Gets or sets the severity.</summary>
        public TraceEventType Severity { get; set; }

        /// <summary>Gets the severity as text.</summary>
        public string LoggedSeverity
        {
            get { return this.Severity.ToString(); }
        }

        /// <summary>Gets or sets the title.</summary>
        public string Title { get; set; }

        /// <summary>Gets or sets the time stamp (UTC).</summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>Gets or sets the extra properties.</summary>
        public IDictionary<string, object> ExtendedProperties { get; set; }
    }
}
