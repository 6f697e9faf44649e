namespace Ralsatra.Framework.Translation
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The string tables the translation manager reads.
    /// </summary>
    public enum StringTableType
    {
        /// <summary>
        /// The texts of the worktable planning algorithm.
        /// </summary>
        WPA_Current
    }

    /// <summary>
    /// Gives the texts of a string table in the current UI culture.
    /// </summary>
    public static class TranslationManager
    {
        /// <summary>
        /// Gives the text of a key of the string table.
        /// </summary>
        /// <param name="stringTable">The string table.</param>
        /// <param name="key">The key of the text.</param>
        /// <returns>The text.</returns>
        public static string GetString(StringTableType stringTable, string key)
        {
            var resourceManager = new ResourceManager(typeof(TranslationManager).Namespace + "." + stringTable, typeof(TranslationManager).Assembly);
            return resourceManager.GetString(key, CultureInfo.CurrentUICulture);
        }
    }
}
