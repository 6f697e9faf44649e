namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Helpers of the plug-in's object model.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The application setting that marks a local development installation.
        /// </summary>
        public const string LocalDevelopmentFlag = "LocalDevelopment";

        /// <summary>
        /// Whether the application runs as a local development installation (its
        /// <see cref="LocalDevelopmentFlag"/> setting is true).
        /// </summary>
        public static bool CheckLocalDevelopmentFlag()
        {
            bool flag;
            return bool.TryParse(ConfigurationManager.AppSettings[LocalDevelopmentFlag], out flag) && flag;
        }
    }
}
