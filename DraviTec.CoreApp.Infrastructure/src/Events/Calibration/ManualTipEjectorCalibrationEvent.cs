using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// Defines the <see cref="ManualTipEjectorCalibrationEvent" />
    /// </summary>
    public class ManualTipEjectorCalibrationEvent : EventAggregatorEventBase<ManualTipEjectorCalibrationEventArgs>
    {
    }
}
