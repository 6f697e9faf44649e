namespace DraviTec.QCHTCorePlugins.InstrumentCalibration
{
    /// <summary>
    /// Names the calibration pages share: region names, environment identifiers and the names of
    /// the properties they raise PropertyChanged for.
    /// </summary>
    public static class Constants
    {
        public static class RegionNames
        {
            /// <summary>The region the pipettor position page of a socket is placed in.</summary>
            public const string PipettorRegionName = "PipettorRegion";
        }

        public static class IdentifierVariable
        {
            /// <summary>
            /// The name of the environment the calibration wizard is in, the only one with automatic
            /// tip calibration: the display name the environment selector publishes as the user
            /// enters the configuration environment (the application's EnvironmentSelctor_ConfigLbl).
            /// </summary>
            public const string PROD = "EnvironmentSelctor_ConfigLbl";
        }

        /// <summary>
        /// The names of the tip-rack page's properties, as bindings know them.
        /// </summary>
        public static class PropertyNames
        {
            public const string IsFirstSocketSelected = "IsFirstSocketSelected";

            public const string TipRackInformation = "TipRackInformation";

            public const string SelectedSocket = "SelectedSocket";

            public const string PreviousSelectedSocket = "PreviousSelectedSocket";

            public const string IsSaveXYPositionEnabled = "IsSaveXYPositionEnabled";

            public const string IsCancelEnabled = "IsCancelEnable";

            public const string IsTestTipPickupEnabled = "IsTestTipPickupEnable";
        }
    }
}
