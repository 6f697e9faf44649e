using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// Defines the <see cref="DisableCalibrationPagesEvent" />
    /// </summary>
    public class DisableCalibrationPagesEvent : EventAggregatorEventBase<DisableCalibrationPagesEventArgs>
    {
    }
}
