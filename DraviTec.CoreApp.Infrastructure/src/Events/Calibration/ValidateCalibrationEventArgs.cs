namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// The argument of the <see cref="ValidateCalibrationEvent" />.
    /// </summary>
    public class ValidateCalibrationEventArgs
    {
        public ValidateCalibrationEventArgs(bool isValid)
        {
            this.IsValid = isValid;
        }

        public bool IsValid { get; private set; }
    }
}
