namespace DraviTec.CoreApp.Configuration
{
    /// <summary>
    /// Names the configuration environment shares with the plug-ins and the application settings.
    /// </summary>
    public static class CoreConstants
    {
        public static class Environment
        {
            /// <summary>
            /// The environment a plug-in lists in AvailableInEnvironments to be offered on the
            /// configuration screen: the key the application registers its configuration
            /// environment under.
            /// </summary>
            public const string CONFIGURATION = "Config";
        }

        public static class AppSettingsKeys
        {
            /// <summary>
            /// The appSettings key that names the connected instrument type.
            /// </summary>
            public const string INSTRUMENT = "InstrumentType";
        }
    }
}
