using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// Defines the <see cref="ValidateCalibrationEvent" />
    /// </summary>
    public class ValidateCalibrationEvent : EventAggregatorEventBase<ValidateCalibrationEventArgs>
    {
    }
}
