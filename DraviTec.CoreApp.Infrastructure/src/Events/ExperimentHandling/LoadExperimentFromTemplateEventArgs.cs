/*
 * Immutable payload carrying an experiment and a file path; the constructor sets both once and
 * passes null values through without checks.
 */
using DraviTec.CoreApp.ObjectModel.Experiments;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="LoadExperimentFromTemplateEvent" />.
    /// </summary>
    public class LoadExperimentFromTemplateEventArgs
    {
        public LoadExperimentFromTemplateEventArgs(Experiment experiment, string filePath)
        {
            this.Experiment = experiment;
            this.FilePath = filePath;
        }

        public Experiment Experiment { get; private set; }

        public string FilePath { get; private set; }
    }
}
