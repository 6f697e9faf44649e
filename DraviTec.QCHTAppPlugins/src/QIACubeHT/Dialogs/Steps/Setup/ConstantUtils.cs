namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup
{
    /// <summary>
    /// The tags of the validation results the kit barcode dialog counts.
    /// </summary>
    internal static class ConstantUtils
    {
        /// <summary>
        /// The tag of an error.
        /// </summary>
        public const string ERROR_CODE = "ERROR_CODE";

        /// <summary>
        /// The tag of a warning.
        /// </summary>
        public const string WARNING_CODE = "WARNING_CODE";
    }
}
