namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    /// <summary>
    /// The application setting that names the default folder, where no standard directory is
    /// configured.
    /// </summary>
    internal static class StandardDirectoryTransferObject
    {
        /// <summary>
        /// The key of the default folder in the application settings.
        /// </summary>
        public const string DefaultDirectoryKey = "DefaultDirectory";
    }
}
