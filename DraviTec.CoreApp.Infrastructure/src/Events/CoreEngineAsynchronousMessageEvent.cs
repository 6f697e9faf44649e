using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="CoreEngineAsynchronousMessageEvent" />
    /// </summary>
    public class CoreEngineAsynchronousMessageEvent : EventAggregatorEventBase<CoreEngineAsynchronousMessageEventArguments>
    {
    }
}
