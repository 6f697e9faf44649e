using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="CreateNewExperimentEvent" />
    /// </summary>
    public class CreateNewExperimentEvent : EventAggregatorEventBase<CreateNewExperimentEventArgs>
    {
    }
}
