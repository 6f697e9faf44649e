using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    /// <summary>
    /// Formats composite format strings.
    /// </summary>
    public static class StringFormatter {
        /// <summary>Formats the text with the current culture.</summary>
        public static string Format(string format, params object[] args) {
            return Format(CultureInfo.CurrentCulture, format, args);
        }

        /// <summary>
        /// Formats the text with the given culture. A text with no arguments is returned as it
        /// is, so braces in it need no escaping; a placeholder beyond the arguments given stays
        /// in the text as it is (the callers log texts with more placeholders than arguments).
        /// </summary>
        public static string Format(CultureInfo cultureInfo, string format, params object[] args) {
            if (args == null || args.Length == 0) {
                return format;
            }
            int placeholders = Regex.Matches(format, @"\{(\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) + 1).DefaultIfEmpty(0).Max();
            object[] arguments = Enumerable.Range(0, Math.Max(placeholders, args.Length)).Select(i => i < args.Length ? args[i] : "{" + i + "}").ToArray();
            return string.Format(cultureInfo, format, arguments);
        }
    }
    //--------------------------------------------------------------------
}
