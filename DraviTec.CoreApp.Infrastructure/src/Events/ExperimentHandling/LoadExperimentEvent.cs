using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="LoadExperimentEvent" />
    /// </summary>
    public class LoadExperimentEvent : EventAggregatorEventBase<LoadExperimentEventArgs>
    {
    }
}
