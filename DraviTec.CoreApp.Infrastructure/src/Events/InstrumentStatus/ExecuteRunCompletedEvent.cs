using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// Defines the <see cref="ExecuteRunCompletedEvent" />
    /// </summary>
    public class ExecuteRunCompletedEvent : EventAggregatorEventBase<ExecuteRunCompletedEventArgs>
    {
    }
}
