using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="SaveAsExperimentFromMenuEvent" />
    /// </summary>
    public class SaveAsExperimentFromMenuEvent : EventAggregatorEventBase<SaveAsExperimentFromMenuEventArgs>
    {
    }
}
