using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// Defines the <see cref="InstrumentStatusEvent" />
    /// </summary>
    public class InstrumentStatusEvent : EventAggregatorEventBase<InstrumentStatusEventArgs>
    {
    }
}
