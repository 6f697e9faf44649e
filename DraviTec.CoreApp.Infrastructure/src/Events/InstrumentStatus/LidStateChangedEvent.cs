using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// Defines the <see cref="LidStateChangedEvent" />
    /// </summary>
    public class LidStateChangedEvent : EventAggregatorEventBase<LidStateChangedEventArgs>
    {
    }
}
