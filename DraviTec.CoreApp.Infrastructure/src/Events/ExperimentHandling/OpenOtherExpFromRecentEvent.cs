using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="OpenOtherExpFromRecentEvent" />
    /// </summary>
    public class OpenOtherExpFromRecentEvent : EventAggregatorEventBase<OpenOtherExpFromRecentEventArgs>
    {
    }
}
