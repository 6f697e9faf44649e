/*
 * Declares the help facade: a list of menu entries, registering an entry with a path, culture key
 * and default topic, and showing help, a file or a topic.
 */
using System.Collections.Generic;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp
{
    public interface IHelpWrapper
    {
        IList<HelpMenuEntry> HelpMenuEntries { get; }
        void AddGlobalContext(HelpMenuEntry helpMenuEntry, string path, string cultureKey, string defaultTopic);
        void ShowHelp();
        void ShowHelpFile(string globalContext);
        void ShowHelpTopic(string globalContext, string topic);
        void CreateHelpFilePool();
    }
}
