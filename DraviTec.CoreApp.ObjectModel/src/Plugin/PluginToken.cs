namespace DraviTec.CoreApp.ObjectModel.Plugin
{
    /// <summary>
    /// The public tokens the core plug-ins put in their <see cref="PluginKey"/>; a key names a
    /// plug-in together with its name and instrument.
    /// </summary>
    public static class PluginToken
    {
        /// <summary>The token of the QIAcube instrument calibration plug-in.</summary>
        public const string QIACubeCalibration = "QIACubeCalibration";
    }
}
