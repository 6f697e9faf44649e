using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="RunStartedEvent" />
    /// </summary>
    public class RunStartedEvent : EventAggregatorEventBase<RunStartedEventArguments>
    {
    }
}
