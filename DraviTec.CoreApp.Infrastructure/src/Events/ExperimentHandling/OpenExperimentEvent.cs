using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="OpenExperimentEvent" />
    /// </summary>
    public class OpenExperimentEvent : EventAggregatorEventBase<OpenExperimentEventArgs>
    {
    }
}
