namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="SaveExperimentFromMenuEvent" />.
    /// </summary>
    public class SaveExperimentFromMenuEventArgs
    {
    }
}
