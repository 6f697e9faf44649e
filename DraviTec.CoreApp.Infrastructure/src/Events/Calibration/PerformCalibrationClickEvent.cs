using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// Defines the <see cref="PerformCalibrationClickEvent" />
    /// </summary>
    public class PerformCalibrationClickEvent : EventAggregatorEventBase<PerformCalibrationClickEventArgs>
    {
    }
}
