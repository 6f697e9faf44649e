using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// Defines the <see cref="ActivateServiceEnvironmentCleaningTabEvent" />
    /// </summary>
    public class ActivateServiceEnvironmentCleaningTabEvent : EventAggregatorEventBase<ActivateServiceEnvironmentCleaningTabEventArgs>
    {
    }
}
