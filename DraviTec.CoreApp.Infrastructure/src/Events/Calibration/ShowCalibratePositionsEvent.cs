using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// Defines the <see cref="ShowCalibratePositionsEvent" />
    /// </summary>
    public class ShowCalibratePositionsEvent : EventAggregatorEventBase<ShowCalibratePositionsEventArgs>
    {
    }
}
