namespace DraviTec.CoreApp.ObjectModel.Settings
{
    /// <summary>
    /// The outcome of a run that an e-mail notification reports.
    /// </summary>
    public enum ExperimentStatusForEmail
    {
        KeyWordCompleted,
        SuccessfulWithWarning,
        PassedWithUserIntervention,
        UserInteraction,
        Failed
    }
}
