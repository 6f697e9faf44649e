namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="OpenOtherExpFromRecentEvent" />.
    /// </summary>
    public class OpenOtherExpFromRecentEventArgs
    {
    }
}
