namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// Immutable pair of help context and entry; both values are stored as given, including null.
    /// </summary>
    public class HelpCommandParameter
    {
        /// <summary>
        /// The name (not the key!) of the global context.
        /// </summary>
        private readonly string globalContext;

        private readonly string helpEntry;

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpCommandParameter"/> class.
        /// </summary>
        /// <param name="globalContext">The global context.</param>
        /// <param name="helpEntry">The help entry.</param>
        public HelpCommandParameter(string globalContext, string helpEntry)
        {
            this.globalContext = globalContext;
            this.helpEntry = helpEntry;
        }

        /// <summary>
        /// Gets the global context.
        /// </summary>
        public string GlobalContext
        {
            get
            {
                return this.globalContext;
            }
        }

        /// <summary>
        /// Gets the help entry.
        /// </summary>
        public string HelpEntry
        {
            get
            {
                return this.helpEntry;
            }
        }
    }
}
