namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="RunStartedEvent" />.
    /// </summary>
    public class RunStartedEventArguments
    {
        public DraviTec.CoreApp.ObjectModel.Experiments.ExperimentStatus Status { get; set; }

        public string RunningExperimentName { get; set; }
    }
}
