namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// The argument of the <see cref="ShowCalibratePositionsEvent" />.
    /// </summary>
    public class ShowCalibratePositionsEventArgs
    {
        public ShowCalibratePositionsEventArgs(bool wellPosition)
        {
            this.WellPosition = wellPosition;
        }

        public bool WellPosition { get; private set; }
    }
}
