using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Tells the run pages to drop their subscriptions (published with no argument).
    /// </summary>
    public class UnsubscribeEvent : EventAggregatorEventBase<UnsubscribeEventArguments>
    {
    }
}
