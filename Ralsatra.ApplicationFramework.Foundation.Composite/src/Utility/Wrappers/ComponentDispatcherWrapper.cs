/*
 * Forwards modal push and pop calls to the static WPF ComponentDispatcher, so callers can depend
 * on the interface instead.
 */
using System.Windows.Interop;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers
{
    public class ComponentDispatcherWrapper : IComponentDispatcher
    {
        public void PushModal()
        {
            ComponentDispatcher.PushModal();
        }

        public void PopModal()
        {
            ComponentDispatcher.PopModal();
        }
    }
}
