using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// Defines the <see cref="PerformCalibrationChangedEvent" />
    /// </summary>
    public class PerformCalibrationChangedEvent : EventAggregatorEventBase<PerformCalibrationChangedEventArgs>
    {
    }
}
