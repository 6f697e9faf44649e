namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// The argument of the <see cref="MoveToTipRackViewModelEvent" />.
    /// </summary>
    public class MoveToTipRackViewModelEventArgs
    {
    }
}
