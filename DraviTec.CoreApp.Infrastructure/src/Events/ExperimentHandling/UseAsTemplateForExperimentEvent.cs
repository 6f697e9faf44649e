using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="UseAsTemplateForExperimentEvent" />
    /// </summary>
    public class UseAsTemplateForExperimentEvent : EventAggregatorEventBase<UseAsTemplateForExperimentEventArgs>
    {
    }
}
