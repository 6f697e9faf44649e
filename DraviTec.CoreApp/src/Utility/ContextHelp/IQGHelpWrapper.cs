/*
 * Extends the framework help wrapper with registration of a global help context from a menu entry,
 * path, culture key and default topic.
 */
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp;

namespace DraviTec.CoreApp.Utility.ContextHelp
{
    public interface IQGHelpWrapper : IHelpWrapper
    {
        void AddGlobalContext(QGHelpMenuEntry helpMenuEntry, string path, string cultureKey, string defaultTopic);
    }
}
