namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
    /// <summary>
    /// Names of the system checks whose recorded durations the core engine averages for its time
    /// estimate (ICoreEngineMaintenanceProxy.GetEstimatedTimeForSystemCheck).
    /// </summary>
    internal static class AnalysisTypeEnum
    {
        public const string CheckVacuumPressure = "CheckVacuumPressure";
    }
}
