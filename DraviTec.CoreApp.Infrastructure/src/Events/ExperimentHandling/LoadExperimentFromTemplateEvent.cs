using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="LoadExperimentFromTemplateEvent" />
    /// </summary>
    public class LoadExperimentFromTemplateEvent : EventAggregatorEventBase<LoadExperimentFromTemplateEventArgs>
    {
    }
}
