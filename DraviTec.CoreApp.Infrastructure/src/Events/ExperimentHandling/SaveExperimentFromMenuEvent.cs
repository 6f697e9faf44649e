using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="SaveExperimentFromMenuEvent" />
    /// </summary>
    public class SaveExperimentFromMenuEvent : EventAggregatorEventBase<SaveExperimentFromMenuEventArgs>
    {
    }
}
