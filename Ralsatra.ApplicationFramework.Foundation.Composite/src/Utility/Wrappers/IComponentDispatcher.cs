/*
 * Abstracts the pair of calls that enter and leave modal state.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers
{
    public interface IComponentDispatcher
    {
        void PushModal();
        void PopModal();
    }
}
