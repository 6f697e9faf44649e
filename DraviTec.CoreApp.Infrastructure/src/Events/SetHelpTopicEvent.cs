using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="SetHelpTopicEvent" />
    /// </summary>
    public class SetHelpTopicEvent : EventAggregatorEventBase<SetHelpTopicEventArgs>
    {
    }
}
