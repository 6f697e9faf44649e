namespace DraviTec.CoreApp.Infrastructure.Utility
{
    /// <summary>
    /// Keys of the application settings (appSettings of the application's config file).
    /// </summary>
    public static class AppSettingsKeyMapping
    {
        /// <summary>The folder the application keeps its user data in.</summary>
        public const string BaseFolder = "BaseFolder";

        /// <summary>The folder the application keeps its user data in on a QIAcubeHT instrument.</summary>
        public const string BaseFolderQHT = "BaseFolderQHT";

        /// <summary>The instrument type.</summary>
        public const string IstrumentTypeKey = "InstrumentType";
    }
}
