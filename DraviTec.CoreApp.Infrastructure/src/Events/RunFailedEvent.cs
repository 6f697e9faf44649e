using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="RunFailedEvent" />
    /// </summary>
    public class RunFailedEvent : EventAggregatorEventBase<RunFailedEventArgs>
    {
    }
}
