namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// The argument of the <see cref="TipEjectorXYCalibrationStatusEvent" />.
    /// </summary>
    public class TipEjectorXYCalibrationStatusEventArgs
    {
    }
}
