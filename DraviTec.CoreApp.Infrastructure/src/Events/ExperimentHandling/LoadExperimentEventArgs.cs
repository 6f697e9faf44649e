/*
 * Payload for loading an experiment: the constructor fixes the experiment and its file path, and
 * only the kit name can be set later, staying null otherwise.
 */
using DraviTec.CoreApp.ObjectModel.Experiments;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="LoadExperimentEvent" />.
    /// </summary>
    public class LoadExperimentEventArgs
    {
        public LoadExperimentEventArgs(Experiment experiment, string filePath)
        {
            this.Experiment = experiment;
            this.FilePath = filePath;
        }

        public Experiment Experiment { get; private set; }

        public string FilePath { get; private set; }

        public string KitName { get; set; }
    }
}
