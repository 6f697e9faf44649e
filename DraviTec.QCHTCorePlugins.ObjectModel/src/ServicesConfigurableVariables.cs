using System.Configuration;

namespace DraviTec.QCHTCorePlugins.ObjectModel
{
    /// <summary>
    /// The notification settings of the application configuration (appSettings) that a new
    /// user's mail notification settings start from.
    /// </summary>
    public static class ServicesConfigurableVariables
    {
        /// <summary>
        /// Gets the error notification setting (appSettings "ForWarningErrorNotification").
        /// </summary>
        public static string CConfigurableForWarningErrorNotification
        {
            get { return ConfigurationManager.AppSettings["ForWarningErrorNotification"]; }
        }

        /// <summary>
        /// Gets the run and user notification setting (appSettings "ForNotification").
        /// </summary>
        public static string CConfigurableForNotification
        {
            get { return ConfigurationManager.AppSettings["ForNotification"]; }
        }

        /// <summary>
        /// Gets the service warning notification setting (appSettings "ForServiceWarningNotification").
        /// </summary>
        public static string CConfigurableForServiceWarningNotification
        {
            get { return ConfigurationManager.AppSettings["ForServiceWarningNotification"]; }
        }
    }
}
