using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="AlreadyOpenedExpEvent" />
    /// </summary>
    public class AlreadyOpenedExpEvent : EventAggregatorEventBase<AlreadyOpenedExpEventArgs>
    {
    }
}
