namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// The rack definition files the plate selection page opens.
    /// </summary>
    internal static class QCHTAppConstants
    {
        /// <summary>
        /// The extension of a rack definition XML file, with its dot.
        /// </summary>
        public const string RackXMLExtension = ".xml";

        /// <summary>
        /// The file dialog filter of rack definition files: XML and CSV files ("text|pattern|...").
        /// </summary>
        public const string RackDefinitionExtensionFilter = "Rack definition files|*" + RackXMLExtension + ";*" + DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Constants.CSV_FILE_EXTENTION;
    }
}
