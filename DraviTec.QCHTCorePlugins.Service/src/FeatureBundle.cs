using System.Configuration;

namespace DraviTec.QCHTCorePlugins.Service
{
    /// <summary>
    /// The feature switches the service plug-in reads when it registers its wizards, taken from the
    /// application's configuration (appSettings).
    /// </summary>
    public static class FeatureBundle
    {
        /// <summary>
        /// Whether the instrument runs without its barcode reader: the cleaning procedure is
        /// offered then, maintenance and system check otherwise. False unless the setting says "true".
        /// </summary>
        public static bool IsBarcodeDisable
        {
            get
            {
                bool value;
                return bool.TryParse(ConfigurationManager.AppSettings["IsBarcodeDisable"], out value) && value;
            }
        }
    }
}
