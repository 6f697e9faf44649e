/*
 * Stages an experiment goes through; a field left unset holds NotStarted, the zero member.
 */
namespace DraviTec.CoreApp.ObjectModel.Experiments
{
    public enum ExperimentStatus
    {
        NotStarted,
        Preparing,
        Running,
        InProgress,
        Paused,
        Aborted,
        CompletedWithAWarning,
        Completed,
        Error
    }
}
