namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.Features
{
    using System.Configuration;

    /// <summary>
    /// The features of the application configuration (appSettings) the plug-in depends on.
    /// </summary>
    public static class ApplicationFeatures
    {
        /// <summary>
        /// Gets a value indicating whether the instrument runs in a safety cabinet (appSettings
        /// "IsSafetyCabinetActive").
        /// </summary>
        public static bool IsSafetyCabinetActive
        {
            get
            {
                bool isActive;
                return bool.TryParse(ConfigurationManager.AppSettings["IsSafetyCabinetActive"], out isActive) && isActive;
            }
        }
    }
}
