namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="RunningExperimentOnInstrumentEvent" />.
    /// </summary>
    public class RunningExperimentOnInstrumentEventArgs
    {
    }
}
