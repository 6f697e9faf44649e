namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
    using Microsoft.Practices.EnterpriseLibrary.Logging.PolicyInjection;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Foundation.Utility;

    /// <summary>
    /// Provides support for formatting Logfiles in RALSATRA custom format.
    /// </summary>
    [ConfigurationElementType(typeof(CustomFormatterData))]
    public class LogFileFormatter : LogFormatter
    {
        /// <summary>
        /// The format of the time stamp at the start of each log line.
        /// </summary>
        private const string DatetimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

        /// <summary>
        /// Local storage for maximum category name, in characters.
        /// </summary>
        private static int maxCategoryLength;

        /// <summary>
        /// Containing configuration attributes
        /// </summary>
        private NameValueCollection attributes;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogFileFormatter"/> class.
        /// </summary>
        /// <param name="attributes">the configuration attributes.</param>
        public LogFileFormatter(NameValueCollection attributes)
        {
            this.attributes = attributes;
        }

        /// <summary>
        /// Gets or sets the maximum category length, in characters.
        /// </summary>
        /// <value>The maximum category length.</value>
        private static int MaxCategoryLength
        {
            get
            {
                // Zero means the width has not been computed yet, so the scan over all categories
                // runs on first use and the result is shared by every formatter.
                if (maxCategoryLength == 0)
                {
                    foreach (string name in Enum.GetNames(typeof(RalsatraLogCategory)))
                    {
                        RalsatraLogCategory category = (RalsatraLogCategory)Enum.Parse(typeof(RalsatraLogCategory), name);
                        // The width comes from display names, not enum names, because the display
                        // name is what each line prints.
                        maxCategoryLength = Math.Max(maxCategoryLength, category.GetDisplayName().Length);
                    }
                }

                return maxCategoryLength;
            }
        }

        /// <summary>
        /// Gets or sets the maximum level length, in characters.
        /// </summary>
        /// <value>The maximum level length.</value>
        private static int maxLevelLength;

        /// <summary>
        /// Gets or sets the maximum level length, in characters.
        /// </summary>
        /// <value>The maximum level length.</value>
        private static int MaxLevelLength
        {
            get
            {
                // Zero means not yet computed, as for the category width.
                if (maxLevelLength == 0)
                {
                    foreach (string name in Enum.GetNames(typeof(RalsatraLogLevel)))
                    {
                        // The level width comes from the enum names, and every LoggedSeverity
                        // value is padded to it.
                        maxLevelLength = Math.Max(maxLevelLength, name.Length);
                    }
                }

                return maxLevelLength;
            }
        }

        /// <summary>
        /// Gets or sets the name of the current operating system user.
        /// </summary>
        /// <value> The name of the current operating system user.</value>
        public string CurrentUserName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to include the current user's name in logging.
        /// </summary>
        /// <value>True, if the user name should be included in the log. Otherwise false.</value>
        public bool IncludeCurrentUserName { get; set; }

        /// <summary>
        /// Formats a log entry in RALSATRA-type format.
        /// </summary>
        /// <param name="log">The log entry to be formatted.</param>
        /// <returns>A string representation of the log entry.</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204", Justification = "JD: We create a technical string that is not part of globalization.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303", Justification = "JD: We create a technical string that is not part of globalization.")]
        public override string Format(LogEntry log)
        {
            string message = log.Message;

            // Trace entries add the type, method, arguments and return value to the message. For
            // example, "Enter Pump.Start (speed='5') returns 'True'".
            if (log is TraceLogEntry)
            {
                StringBuilder b = new StringBuilder();
                TraceLogEntry tlog = log as TraceLogEntry;
                b.AppendFormat("{0} {1}.{2} (", message, tlog.TypeName, tlog.MethodName);

                bool first = true;

                foreach (var kvp in log.ExtendedProperties)
                {
                    // A null argument prints as <null>, so it can be told apart from an empty
                    // string.
                    string val = "<null>";
                    if (kvp.Value != null)
                    {
                        val = kvp.Value.ToString();
                    }

                    if (!first)
                    {
                        b.Append(", ");
                    }

                    b.AppendFormat("{0}='{1}'", kvp.Key, val);
                    first = false;
                }

                b.Append(")");

                if (!string.IsNullOrEmpty(tlog.ReturnValue))
                {
                    b.Append(" returns '");
                    b.Append(tlog.ReturnValue);
                    b.Append("'");
                }

                message = b.ToString();
            }

            // The time stamp of the entry is written in local time.
            DateTime logTImeStamp = log.TimeStamp;
            // Lines are written in local time, so the start and end passed to DoesLoglineMatch
            // must also be local.
            DateTime localTimeStamp = logTImeStamp.ToLocalTime();
            string userNamePart = string.Empty;

            if (IncludeCurrentUserName)
            {
                if (CurrentUserName != null)
                {
                    userNamePart = StringFormatter.Format(CultureInfo.InvariantCulture, "User: {0} ", CurrentUserName);
                }

                // Pads the user part to 20 characters so the message column stays aligned. With no
                // user name the part is 20 spaces.
                userNamePart = userNamePart.PadRight(20);
            }

            RalsatraLogCategory cat = RalsatraLogCategory.Other;
            // Only the first category is used. A name that is not an RalsatraLogCategory value is
            // logged as Other.
            if (Enum.IsDefined(typeof(RalsatraLogCategory), log.CategoriesStrings[0]))
            {
                cat = (RalsatraLogCategory)Enum.Parse(typeof(RalsatraLogCategory), log.CategoriesStrings[0]);
            }

            var entry = StringFormatter.Format(
                        CultureInfo.InvariantCulture,
                        "{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2} {3}{4}",
                        localTimeStamp,
                        cat.GetDisplayName().PadRight(MaxCategoryLength + 1),
                        log.LoggedSeverity.PadRight(MaxLevelLength + 1),
                        userNamePart,
                        message);
            return entry;
        }

        /// <summary>
        /// Checks whether the log line has entry created in the time period from <paramref name="start"/> to <paramref name="end"/> datetime.
        /// </summary>
        /// <param name="line">The log line.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <returns>Match information.</returns>
        public static LoglineMatch DoesLoglineMatch(string line, DateTime start, DateTime end)
        {
            // This one is a special tool function, intended to be used by headless automation
            // so that it can pick rows from the log that match certain timespans.
            // Lines that do not start with a time stamp in the log format return Unrecognized.
            LoglineMatch match = LoglineMatch.Unrecognized;
            // Checks the length first, so a short line returns Unrecognized instead of making
            // Substring throw. The format is 23 characters long.
            if (!string.IsNullOrEmpty(line) && line.Length >= DatetimeFormat.Length)
            {
                string dateString = line.Substring(0, DatetimeFormat.Length);
                DateTime parsed = DateTime.MinValue;
                // Parses with the exact writing format and the invariant culture. Any other line
                // prefix gives Unrecognized.
                if (DateTime.TryParseExact(dateString, DatetimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                {
                    // Both bounds are inclusive, so an entry stamped exactly at start or at end
                    // counts as a match.
                    if (parsed >= start && parsed <= end)
                    {
                        match = LoglineMatch.Match;
                    }
                    else
                    {
                        match = LoglineMatch.NoMatch;
                    }
                }
            }

            return match;
        }
    }
}
