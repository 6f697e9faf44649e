/*
 * Immutable payload pairing a path with an optional experiment, both fixed at construction.
 */
using DraviTec.CoreApp.ObjectModel.Experiments;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="CreateExperimentFromTemplateEvent" />.
    /// </summary>
    public class CreateExperimentFromTemplateEventArgs
    {
        /// <summary>
        /// In this path-only form Experiment is never assigned, so anyone reading it gets null.
        /// </summary>
        public CreateExperimentFromTemplateEventArgs(string path)
        {
            this.Path = path;
        }

        public CreateExperimentFromTemplateEventArgs(string path, Experiment experiment)
        {
            this.Path = path;
            this.Experiment = experiment;
        }

        public string Path { get; private set; }

        public Experiment Experiment { get; private set; }
    }
}
