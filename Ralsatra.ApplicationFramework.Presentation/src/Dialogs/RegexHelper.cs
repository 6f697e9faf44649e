using System.Text.RegularExpressions;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// Helper class for regex presentation related operations
    /// </summary>
    public static class RegexHelper
    {
        /// <summary>
        /// Matches one or more consecutive whitespace characters
        /// </summary>
        public static Regex EmptySpacesRegex
        {
            get { return emptySpacesRegex; }
        }

        /// <summary>
        /// Built once and shared by all callers; \t is already part of \s, so the pattern matches
        /// any run of one or more whitespace characters.
        /// </summary>
        private static readonly Regex emptySpacesRegex = new Regex(@"[\s\t]+");

    }
}
