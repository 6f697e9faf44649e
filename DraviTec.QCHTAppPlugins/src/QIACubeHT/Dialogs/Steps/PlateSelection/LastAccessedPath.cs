namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// The application settings (and the relative folder) the plate files are opened from.
    /// </summary>
    internal enum LastAccessedPath
    {
        /// <summary>
        /// The application setting that names the default folder.
        /// </summary>
        DefaultDirectory,

        /// <summary>
        /// The input plate folder, under the working folder.
        /// </summary>
        RelativeInputPlateDirectory
    }
}
