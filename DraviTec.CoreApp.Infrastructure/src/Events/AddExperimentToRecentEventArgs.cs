/*
 * Payload of the add-to-recent event: the constructor fixes the file path, while the experiment
 * stays null until a caller assigns it.
 */
namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="AddExperimentToRecentEvent" />.
    /// </summary>
    public class AddExperimentToRecentEventArgs
    {
        public AddExperimentToRecentEventArgs(string filePath)
        {
            this.FilePath = filePath;
        }

        public string FilePath { get; private set; }

        public DraviTec.CoreApp.ObjectModel.Experiments.Experiment CurrentExperiment { get; set; }
    }
}
