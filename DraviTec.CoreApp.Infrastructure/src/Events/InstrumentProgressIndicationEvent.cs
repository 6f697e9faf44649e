using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="InstrumentProgressIndicationEvent" />
    /// </summary>
    public class InstrumentProgressIndicationEvent : EventAggregatorEventBase<InstrumentProgressIndicationEventArgs>
    {
    }
}
