/*
 * Carries one environment name to the check-calibration event; only the constructor assigns it,
 * and a null or empty name passes through unchecked.
 */
namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="CheckCalibrationForCurrentEnvironmentEvent" />.
    /// </summary>
    public class CheckCalibrationForCurrentEnvironmentEventArgs
    {
        public CheckCalibrationForCurrentEnvironmentEventArgs(string currentEnvironmentName)
        {
            this.CurrentEnvironmentName = currentEnvironmentName;
        }

        public string CurrentEnvironmentName { get; private set; }
    }
}
