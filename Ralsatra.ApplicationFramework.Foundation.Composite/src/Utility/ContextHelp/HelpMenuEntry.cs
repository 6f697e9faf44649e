/*
 * Holds one help menu entry as an immutable set of unique key, display name and global context.
 * All three are set once in the constructor and read through get-only properties.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp
{
    public class HelpMenuEntry
    {
        private readonly string uniqueKey;
        private readonly string displayName;
        private readonly string globalContext;

        public HelpMenuEntry(string uniqueKey, string displayName, string globalContext)
        {
            this.uniqueKey = uniqueKey;
            this.displayName = displayName;
            this.globalContext = globalContext;
        }

        public string UniqueKey => this.uniqueKey;

        public string DisplayName => this.displayName;

        public string GlobalContext => this.globalContext;
    }
}
