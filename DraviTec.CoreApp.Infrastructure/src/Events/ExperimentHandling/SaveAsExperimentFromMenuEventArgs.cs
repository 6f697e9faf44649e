namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="SaveAsExperimentFromMenuEvent" />.
    /// </summary>
    public class SaveAsExperimentFromMenuEventArgs
    {
    }
}
