using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="OpenCloseExperimentEvent" />
    /// </summary>
    public class OpenCloseExperimentEvent : EventAggregatorEventBase<OpenCloseExperimentEventArgs>
    {
    }
}
