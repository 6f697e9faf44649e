namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    /// <summary>
    /// Hands out texts for the user interface culture.
    /// </summary>
    public sealed class LocalizedResourceManager {
        private static readonly LocalizedResourceManager instance = new LocalizedResourceManager();

        private LocalizedResourceManager() {
        }

        /// <summary>Gets the one instance.</summary>
        public static LocalizedResourceManager Instance {
            get { return instance; }
        }

        /// <summary>
        /// Gets the text for the user interface culture. The callers pass the text their resource
        /// class has already read in that culture; a missing text gives an empty string.
        /// </summary>
        public string GetString(string text) {
            return text ?? string.Empty;
        }
    }
    //--------------------------------------------------------------------
}
