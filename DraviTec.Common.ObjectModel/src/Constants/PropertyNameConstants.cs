/*
 * Gives the code that raises notifications and the code that listens one shared spelling for each
 * property name, so a mistyped literal cannot make a change go unnoticed. Because these are const,
 * the strings are compiled into every assembly that uses them, and changing a value means
 * rebuilding those assemblies.
 */
namespace DraviTec.Common.ObjectModel.Constants
{
    /// <summary>
    /// The names of the assay properties that raise change notifications.
    /// </summary>
    public static class PropertyNameConstants
    {
        /// <summary>
        /// Each value equals its constant's own name; if a property is renamed without updating its
        /// string, listeners keep matching the old text.
        /// </summary>
        public const string ElutionSteps = "ElutionSteps";

        public const string InputPlateDetails = "InputPlateDetails";

        public const string IsHEPAFilterOn = "IsHEPAFilterOn";

        public const string IsTemplate = "IsTemplate";

        public const string IsTopElute = "IsTopElute";

        public const string KitConfiguration = "KitConfiguration";

        public const string KitExpiryDate = "KitExpiryDate";

        public const string KitInformation = "KitInformation";

        public const string KitLotNumber = "KitLotNumber";

        public const string MaterialNumber = "MaterialNumber";

        public const string OutputPlateDetails = "OutputPlateDetails";

        public const string Pretreatment = "Pretreatment";

        public const string QGAssay = "QGAssay";

        public const string RunInformation = "RunInformation";

        public const string Runscript = "Runscript";

        public const string RunscriptCode = "RunscriptCode";

        public const string SampleOutput = "SampleOutput";

        public const string TotalElutionVolume = "TotalElutionVolume";

        public const string UseAdvancedOptions = "UseAdvancedOptions";

        public const string VacuumIntensity = "VacuumIntensity";

        public const string VacuumTime = "VacuumTime";
    }
}
