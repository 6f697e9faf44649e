using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="StopCalibrationEvent" />
    /// </summary>
    public class StopCalibrationEvent : EventAggregatorEventBase<StopCalibrationEventArgs>
    {
    }
}
