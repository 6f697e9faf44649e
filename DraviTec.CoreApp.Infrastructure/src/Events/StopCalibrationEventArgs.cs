namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="StopCalibrationEvent" />.
    /// </summary>
    public class StopCalibrationEventArgs
    {
    }
}
