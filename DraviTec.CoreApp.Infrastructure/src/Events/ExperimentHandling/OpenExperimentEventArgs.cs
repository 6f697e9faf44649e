namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="OpenExperimentEvent" />.
    /// </summary>
    public class OpenExperimentEventArgs
    {
    }
}
