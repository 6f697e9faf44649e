using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="SwitchEnvironmentEvent" />
    /// </summary>
    public class SwitchEnvironmentEvent : EventAggregatorEventBase<SwitchEnvironmentArguments>
    {
    }
}
