using System.Configuration;

namespace DraviTec.CoreApp.Infrastructure
{
    /// <summary>
    /// The service settings of the application configuration (appSettings).
    /// </summary>
    public static class ServicesConfigurableVariables
    {
        /// <summary>
        /// Gets a value indicating whether the application runs with services (appSettings
        /// "IsServicesEnabled"); without services, user settings are kept in local files.
        /// </summary>
        public static bool IsServicesEnabled
        {
            get
            {
                bool isServicesEnabled;
                return bool.TryParse(ConfigurationManager.AppSettings["IsServicesEnabled"], out isServicesEnabled) && isServicesEnabled;
            }
        }

        /// <summary>
        /// Gets the folder, below the settings folder, of the plug-ins' user settings (appSettings
        /// "DirectoryForPluginSpecificUserSettings").
        /// </summary>
        public static string CConfigurableDirectoryForPluginSpecifiUserSettings
        {
            get { return ConfigurationManager.AppSettings["DirectoryForPluginSpecificUserSettings"]; }
        }
    }
}
