using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="CoreEngineSynchronousMessageEvent" />
    /// </summary>
    public class CoreEngineSynchronousMessageEvent : EventAggregatorEventBase<CoreEngineSynchronousMessageEventArguments>
    {
    }
}
