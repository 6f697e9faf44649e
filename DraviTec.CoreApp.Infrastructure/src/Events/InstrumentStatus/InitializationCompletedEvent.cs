using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// Defines the <see cref="InitializationCompletedEvent" />
    /// </summary>
    public class InitializationCompletedEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
