using System;
using System.Globalization;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp;

namespace DraviTec.CoreApp.Utility.ContextHelp
{
    /// <summary>
    /// Represents a context help file.
    /// </summary>
    public class HelpContextItem
    {
        /// <summary>
        /// The menu entry.
        /// </summary>
        private readonly HelpMenuEntry menuEntry;

        /// <summary>
        /// Path to help file.
        /// </summary>
        private readonly string path;

        /// <summary>
        /// culture info related to help file.
        /// </summary>
        private readonly CultureInfo culture;

        /// <summary>
        /// The default chapter.
        /// </summary>
        private readonly string defaultChapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpContextItem"/> class.
        /// </summary>
        /// <param name="menuEntry">The menu entry.</param>
        /// <param name="path">The path.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="defaultChapter">The default chapter.</param>
        public HelpContextItem(HelpMenuEntry menuEntry, string path, CultureInfo culture, string defaultChapter)
        {
            // No checks are made here. AddGlobalContext passes the full path of an existing file
            // and a non-blank default chapter. It passes the invariant culture when the key was
            // not recognised. Values never change after construction.
            this.menuEntry = menuEntry;
            this.path = path;
            this.defaultChapter = defaultChapter;
            this.culture = culture;
        }

        /// <summary>
        /// Gets the menu entry.
        /// </summary>
        /// <value>The menu entry.</value>
        public HelpMenuEntry MenuEntry
        {
            get { return this.menuEntry; }
        }

        /// <summary>
        /// Gets the path to help file.
        /// </summary>
        /// <value>The path.</value>
        public string PathToHelpFile
        {
            get { return this.path; }
        }

        /// <summary>
        /// Gets the culture for help file.
        /// </summary>
        /// <value>The culture.</value>
        public CultureInfo HelpCulture
        {
            get { return this.culture; }
        }

        /// <summary>
        /// Gets the default chapter.
        /// </summary>
        /// <value>The default chapter.</value>
        public String DefaultChapter
        {
            // May lack the ".html" extension; HelpWrapService appends it before opening.
            get { return this.defaultChapter; }
        }
    }
}
