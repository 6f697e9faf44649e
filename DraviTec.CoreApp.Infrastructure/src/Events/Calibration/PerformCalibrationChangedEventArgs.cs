/*
 * Immutable payload carrying one flag for the calibration-changed event; the setter is private, so
 * only the constructor assigns the flag.
 */
namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// The argument of the <see cref="PerformCalibrationChangedEvent" />.
    /// </summary>
    public class PerformCalibrationChangedEventArgs
    {
        public PerformCalibrationChangedEventArgs(bool performCalibrationStateChange)
        {
            this.PerformCalibrationStateChange = performCalibrationStateChange;
        }

        public bool PerformCalibrationStateChange { get; private set; }
    }
}
