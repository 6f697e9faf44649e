namespace DraviTec.QCHTAppPlugins.QIACubeHT
{
    /// <summary>
    /// Values the QIAcube HT plug-in compares kits, file filters and plug-ins with.
    /// </summary>
    public static class QIACubeHTConstants
    {
        /// <summary>
        /// The entry that stands for no kit (manual set-up) in the kit and sample type lists.
        /// </summary>
        public const string Manual = "Manual";

        /// <summary>
        /// The Save As filter entry of an experiment template.
        /// </summary>
        public const string FileFilter_ExperimentRunTemplate = "Template (*.qpmt)|*.qpmt";

        /// <summary>
        /// The Save As filter: an experiment, or a template made from it.
        /// </summary>
        public const string FileFilter_ExperimentRun = Resources.SaveFileDialogConstants.ExperimentFileExtension + "|" + FileFilter_ExperimentRunTemplate;

        /// <summary>
        /// The name, in lower case, of the core plug-in that holds the advanced settings.
        /// </summary>
        public const string CorePluginName = "settings";
    }
}
