using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="RunningExperimentOnInstrumentEvent" />
    /// </summary>
    public class RunningExperimentOnInstrumentEvent : EventAggregatorEventBase<RunningExperimentOnInstrumentEventArgs>
    {
    }
}
