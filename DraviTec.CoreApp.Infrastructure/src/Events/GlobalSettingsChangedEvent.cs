using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="GlobalSettingsChangedEvent" />
    /// </summary>
    public class GlobalSettingsChangedEvent : EventAggregatorEventBase<GlobalSettingsChangedEventArgs>
    {
    }
}
