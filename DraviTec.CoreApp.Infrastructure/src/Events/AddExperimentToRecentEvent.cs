using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="AddExperimentToRecentEvent" />
    /// </summary>
    public class AddExperimentToRecentEvent : EventAggregatorEventBase<AddExperimentToRecentEventArgs>
    {
    }
}
