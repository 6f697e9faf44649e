namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// The argument of the <see cref="ManualTipEjectorCalibrationEvent" />.
    /// </summary>
    public class ManualTipEjectorCalibrationEventArgs
    {
        public bool StatusChange { get; set; }
    }
}
