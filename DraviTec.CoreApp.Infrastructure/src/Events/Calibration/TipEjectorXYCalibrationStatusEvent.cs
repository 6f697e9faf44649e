using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// Defines the <see cref="TipEjectorXYCalibrationStatusEvent" />
    /// </summary>
    public class TipEjectorXYCalibrationStatusEvent : EventAggregatorEventBase<TipEjectorXYCalibrationStatusEventArgs>
    {
    }
}
