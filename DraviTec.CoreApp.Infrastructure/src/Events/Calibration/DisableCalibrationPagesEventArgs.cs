namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// The argument of the <see cref="DisableCalibrationPagesEvent" />.
    /// </summary>
    public class DisableCalibrationPagesEventArgs
    {
        public DisableCalibrationPagesEventArgs(bool disableAllSteps)
        {
            this.DisableAllSteps = disableAllSteps;
        }

        public bool DisableAllSteps { get; private set; }
    }
}
