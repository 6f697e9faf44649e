using System.Globalization;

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
        /// is, so braces in it need no escaping.
        /// </summary>
        public static string Format(CultureInfo cultureInfo, string format, params object[] args) {
            if (args == null || args.Length == 0) {
                return format;
            }
            return string.Format(cultureInfo, format, args);
        }
    }
    //--------------------------------------------------------------------
}
