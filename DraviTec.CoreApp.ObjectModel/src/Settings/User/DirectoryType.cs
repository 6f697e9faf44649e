namespace DraviTec.CoreApp.ObjectModel.Settings.User
{
    /// <summary>
    /// What a user's standard directory is for.
    /// </summary>
    public enum DirectoryType
    {
        Experiment,
        ExperimentFile,
        Input,
        Report,
        MaintenanceLog,
        ConsumableTracking
    }
}
