using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="DeactivateSettingsEvent" />
    /// </summary>
    public class DeactivateSettingsEvent : EventAggregatorEventBase<DeactivateSettingsEventArgs>
    {
    }
}
