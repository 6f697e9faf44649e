/*
 * Carries one bool, set once in the constructor, to subscribers of the import-calibration display
 * event.
 */
namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// The argument of the <see cref="DisplayImportCalibrationDataEvent" />.
    /// </summary>
    public class DisplayImportCalibrationDataEventArgs
    {
        public DisplayImportCalibrationDataEventArgs(bool calibrationType)
        {
            this.CalibrationType = calibrationType;
        }

        /// <summary>
        /// The private setter keeps CalibrationType fixed after construction, so every subscriber
        /// reads the same value.
        /// </summary>
        public bool CalibrationType { get; private set; }
    }
}
