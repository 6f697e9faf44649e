namespace DraviTec.QCHTAppPlugins.QIACubeHT.Resources
{
    /// <summary>
    /// Names the plug-in compares plug-ins and environments with.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The name of this plug-in (QIACubeModule's instrument name).
        /// </summary>
        public const string QIACubeHT = "QIAcubeHT";

        /// <summary>
        /// The name of the touchscreen environment.
        /// </summary>
        public const string Touchscreen = "Touchscreen";
    }
}
