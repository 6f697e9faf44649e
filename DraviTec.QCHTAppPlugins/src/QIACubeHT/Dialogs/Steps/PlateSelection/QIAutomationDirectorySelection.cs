namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// The standard directories of the plug-in settings the plate files are opened from.
    /// </summary>
    internal enum QIAutomationDirectorySelection
    {
        /// <summary>
        /// The input plate folder.
        /// </summary>
        InputPlate,

        /// <summary>
        /// The output plate folder.
        /// </summary>
        OutputPlate
    }
}
