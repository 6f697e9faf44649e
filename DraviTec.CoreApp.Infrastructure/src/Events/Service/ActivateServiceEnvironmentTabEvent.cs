using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// Defines the <see cref="ActivateServiceEnvironmentTabEvent" />
    /// </summary>
    public class ActivateServiceEnvironmentTabEvent : EventAggregatorEventBase<ActivateServiceEnvironmentTabEventArgs>
    {
    }
}
