namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// The argument of the <see cref="PerformCalibrationClickEvent" />.
    /// </summary>
    public class PerformCalibrationClickEventArgs
    {
    }
}
