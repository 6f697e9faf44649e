namespace DraviTec.CoreApp.Controls
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Switches read from the application settings.
    /// </summary>
    public static class QuickSwitchAccess
    {
        /// <summary>
        /// Gets a value indicating whether the ad hoc features are on: the EnableAdhocFeatures
        /// application setting is "true" (in any case). A missing setting means off.
        /// </summary>
        public static bool EnableAdhocFeatures
        {
            get
            {
                return string.Equals(ConfigurationManager.AppSettings["EnableAdhocFeatures"], bool.TrueString, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
