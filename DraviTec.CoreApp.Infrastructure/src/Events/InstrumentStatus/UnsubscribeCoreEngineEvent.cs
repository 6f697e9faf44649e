using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// Defines the <see cref="UnsubscribeCoreEngineEvent" />
    /// </summary>
    public class UnsubscribeCoreEngineEvent : EventAggregatorEventBase<UnsubscribeCoreEngineEventArgs>
    {
    }
}
