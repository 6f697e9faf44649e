namespace DraviTec.CoreApp.Controls
{
    /// <summary>
    /// Constants the controls and transfer objects compare against.
    /// </summary>
    public static class ApplicationConstants
    {
        /// <summary>
        /// Prefix that well position labels carry and the plate grids' well names lack.
        /// </summary>
        public const string WellPositionPrefix = "Well";

        /// <summary>
        /// Value of the DraviTecName application setting for the HT workflow.
        /// </summary>
        public const string HtWorkflow = "HT";

        /// <summary>
        /// Value of the DraviTecName application setting for the QC workflow.
        /// </summary>
        public const string QcWorkflow = "QC";
    }
}
