namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Names of the permissions the application checks for the signed-in user.
    /// </summary>
    public static class Permission
    {
        /// <summary>
        /// Permission to calibrate.
        /// </summary>
        public const string COMMON_DIALOGS_CALIBRATION = "COMMON_DIALOGS_CALIBRATION";

        /// <summary>
        /// Permissions of the service environment.
        /// </summary>
        public static class Services
        {
            /// <summary>
            /// Permission to carry out maintenance tasks.
            /// </summary>
            public const string Maintenance_Execute = "Maintenance_Execute";
        }
    }
}
