using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="StepChangedEvent" />
    /// </summary>
    public class StepChangedEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
