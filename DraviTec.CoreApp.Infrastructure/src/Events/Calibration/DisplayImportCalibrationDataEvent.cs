using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// Defines the <see cref="DisplayImportCalibrationDataEvent" />
    /// </summary>
    public class DisplayImportCalibrationDataEvent : EventAggregatorEventBase<DisplayImportCalibrationDataEventArgs>
    {
    }
}
