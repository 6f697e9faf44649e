using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="CreateExperimentFromTemplateEvent" />
    /// </summary>
    public class CreateExperimentFromTemplateEvent : EventAggregatorEventBase<CreateExperimentFromTemplateEventArgs>
    {
    }
}
