using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// Defines the <see cref="ChangeInstrumentStateForSingleExperiment" />
    /// </summary>
    public class ChangeInstrumentStateForSingleExperiment : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
