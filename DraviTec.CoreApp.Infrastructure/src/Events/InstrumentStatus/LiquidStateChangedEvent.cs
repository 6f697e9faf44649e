using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// Defines the <see cref="LiquidStateChangedEvent" />
    /// </summary>
    public class LiquidStateChangedEvent : EventAggregatorEventBase<LiquidStateChangedEventArgs>
    {
    }
}
