using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="CoreEngineAliveEvent" />
    /// </summary>
    public class CoreEngineAliveEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
