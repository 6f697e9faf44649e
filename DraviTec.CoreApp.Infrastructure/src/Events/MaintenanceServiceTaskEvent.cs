using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="MaintenanceServiceTaskEvent" />
    /// </summary>
    public class MaintenanceServiceTaskEvent : EventAggregatorEventBase<MaintenanceServiceTaskEventArgs>
    {
    }
}
