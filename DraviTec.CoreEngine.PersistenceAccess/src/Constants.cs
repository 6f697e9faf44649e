namespace DraviTec.CoreEngine.PersistenceAccess
{
    /// <summary>
    /// Names the persistence access reads from its configuration and writes to its records.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The method recorded on a plate height calibration that replaces the oldest of its ten
        /// stored records.
        /// </summary>
        public const string ReplacedMethod = "Replaced";

        /// <summary>
        /// Entries of the application configuration.
        /// </summary>
        public static class Entry
        {
            /// <summary>
            /// The name of the persistence configuration section.
            /// </summary>
            public const string PersistenceConfig = "PersistenceConfiguration";
        }

        /// <summary>
        /// General names.
        /// </summary>
        public static class General
        {
            /// <summary>
            /// The data source name of the audit trail database.
            /// </summary>
            public const string AuditTrail = "AuditTrail";
        }
    }
}
