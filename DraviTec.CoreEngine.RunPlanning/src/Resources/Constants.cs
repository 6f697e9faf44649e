namespace DraviTec.CoreEngine.RunPlanning.Resources
{
    using System;
    using System.Configuration;
    using System.Globalization;

    /// <summary>
    /// Constants of the run planning that the engine's configuration sets.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The application settings of the run planning.
        /// </summary>
        public static class Settings
        {
            /// <summary>
            /// Gets a value indicating whether the calibration status of the planned labware is
            /// checked (setting "IsCalibrationCheckEnabled", on unless "False").
            /// </summary>
            public static bool isCalibrationcheckEnabled
            {
                get { return ReadFlag("IsCalibrationCheckEnabled"); }
            }

            /// <summary>
            /// Gets a value indicating whether tip racks are placed on the worktable (setting
            /// "IsWorktableCheckEnabled", on unless "False").
            /// </summary>
            public static bool isWorktableCheckEnabled
            {
                get { return ReadFlag("IsWorktableCheckEnabled"); }
            }

            /// <summary>
            /// Gets the socket, upper case, that takes no rack of 50 µl tips (setting
            /// "TipWorktableSocketName"); null when not set.
            /// </summary>
            public static string TipWorktableSocketName
            {
                get { return ReadSocketName("TipWorktableSocketName"); }
            }

            /// <summary>
            /// Gets the socket, upper case, that takes no rack of 200 µl tips (setting
            /// "Tip1000WorktableSocketName"); null when not set.
            /// </summary>
            public static string Tip1000WorktableSocketName
            {
                get { return ReadSocketName("Tip1000WorktableSocketName"); }
            }

            private static bool ReadFlag(string key)
            {
                string value = ConfigurationManager.AppSettings[key];
                return string.IsNullOrEmpty(value) || Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }

            private static string ReadSocketName(string key)
            {
                string value = ConfigurationManager.AppSettings[key];
                return value == null ? null : value.ToUpperInvariant();
            }
        }
    }
}
