using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp;
using DraviTec.Common.Infrastructure;

namespace DraviTec.CoreApp.Utility.ContextHelp
{
    /// <summary>
    /// A single entry of a help menu by adding a unique key and display name.
    /// </summary>
    public class QGHelpMenuEntry : HelpMenuEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QGHelpMenuEntry"/> class.
        /// </summary>
        /// <param name="uniqueKey">
        /// HelpMenu entries is grouped by this key. be sure you select a key that is unique accorss
        /// all subsystems cna framework uses.
        /// </param>
        /// <param name="displayName">The display name to be displayed at the Help menu page.</param>
        /// <param name="globalContext">The global Context of the related online help.</param>
        /// <param name="instrument">The instrument type the Menuentry should be displayed.</param>
        public QGHelpMenuEntry(string uniqueKey, string displayName, string globalContext, InstrumentType instrument)
            : base(uniqueKey, displayName, globalContext)
        {
            // Fixed at construction. CreateHelpFilePool pools an entry only when this equals the
            // instrument read from the InstrumentType setting, so entries for other instruments
            // stay registered but are never shown.
            this.Instrument = instrument;
        }

        /// <summary>
        /// Gets the instrument this context belongs to.
        /// </summary>
        public InstrumentType Instrument { get; private set; }
    }
}
