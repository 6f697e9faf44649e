namespace DraviTec.QCHTAppPlugins.QIACubeHT.Resources
{
    /// <summary>
    /// The file type filters ("text|pattern") the plug-in's save dialogs offer.
    /// </summary>
    public static class SaveFileDialogConstants
    {
        /// <summary>
        /// The filter of a QIAcube HT experiment file.
        /// </summary>
        public const string ExperimentFileExtension = "Experiment (*.qpmx)|*.qpmx";
    }
}
