namespace DraviTec.CoreApp.ObjectModel.AuditTrail
{
    /// <summary>
    /// The contexts an audit trail message is written in. Callers also write the bare number
    /// (2, for the application's start and stop), so these are numbers, not an enum.
    /// </summary>
    public static class AuditTrailContext
    {
        public const int SETTINGS = 1;

        public const int Application = 2;

        public const int SoftwareConfiguration = 3;

        public const int Report = 4;

        public const int MultipleRuns = 5;

        public const int ScheduleService = 6;

        public const int ConfigurationSettingsWizard = 7;

        /// <summary>The start of a run.</summary>
        public const int RunInfo = 8;
    }
}
