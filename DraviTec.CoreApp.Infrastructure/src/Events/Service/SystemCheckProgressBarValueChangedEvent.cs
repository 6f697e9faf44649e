using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// The progress, in percent, of a running step of a service workflow.
    /// </summary>
    public class SystemCheckProgressBarValueChangedEvent : EventAggregatorEventBase<int>
    {
    }
}
