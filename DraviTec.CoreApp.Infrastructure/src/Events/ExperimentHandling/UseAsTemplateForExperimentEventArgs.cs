/*
 * Immutable payload with a file path and an experiment; this constructor takes the path first, the
 * reverse of the order the load argument types use.
 */
using DraviTec.CoreApp.ObjectModel.Experiments;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="UseAsTemplateForExperimentEvent" />.
    /// </summary>
    public class UseAsTemplateForExperimentEventArgs
    {
        public UseAsTemplateForExperimentEventArgs(string filePath, Experiment experiment)
        {
            this.FilePath = filePath;
            this.Experiment = experiment;
        }

        public string FilePath { get; private set; }

        public Experiment Experiment { get; private set; }
    }
}
