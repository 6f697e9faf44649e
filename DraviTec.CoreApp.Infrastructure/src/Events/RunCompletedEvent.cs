using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="RunCompletedEvent" />
    /// </summary>
    public class RunCompletedEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
