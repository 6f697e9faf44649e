/*
 * Adds read-only Labels properties that each fetch one localized string from the class's
 * ResourceManager, using the _resourceCulture field, on every read with nothing cached.
 */
namespace DraviTec.CoreApp.CommonDialogs.Resources
{
    /// <summary>
    /// Labels strings the code reads that the other pieces of the class do not declare; text is the key.
    /// </summary>
    public partial class Labels
    {
        /// <summary>
        /// The key is a separate string literal, so renaming the property leaves the lookup
        /// unchanged, while editing only the literal points it at another resource.
        /// </summary>
        public static string DisplayName
        {
            // ResourceManager.GetString returns null when the resource files hold no entry of this
            // name, so callers can receive null rather than an exception.
            get { return ResourceManager.GetString("DisplayName", _resourceCulture); }
        }

        public static string Advanced_General_lbl
        {
            // Because the lookup runs on every read, a change to _resourceCulture shows in the
            // next read.
            get { return ResourceManager.GetString("Advanced_General_lbl", _resourceCulture); }
        }

        public static string Advanced_Wizard_Label_MoveAxis_lbl
        {
            get { return ResourceManager.GetString("Advanced_Wizard_Label_MoveAxis_lbl", _resourceCulture); }
        }

        public static string Calibration_Plate_DisplayName_lbl
        {
            get { return ResourceManager.GetString("Calibration_Plate_DisplayName_lbl", _resourceCulture); }
        }

        /// <summary>
        /// Lookups are case-sensitive by default, so the key must match the resource entry's name
        /// letter for letter.
        /// </summary>
        public static string Calibration_Socket_CalibInaccessible_btn
        {
            get { return ResourceManager.GetString("Calibration_Socket_CalibInaccessible_btn", _resourceCulture); }
        }

        public static string Calibration_Socket_CalibrationI_btn
        {
            get { return ResourceManager.GetString("Calibration_Socket_CalibrationI_btn", _resourceCulture); }
        }

        public static string Calibration_Socket_Master_lbl
        {
            get { return ResourceManager.GetString("Calibration_Socket_Master_lbl", _resourceCulture); }
        }

        public static string Calibration_Socket_NoCalibInaccessible_btn
        {
            get { return ResourceManager.GetString("Calibration_Socket_NoCalibInaccessible_btn", _resourceCulture); }
        }

        public static string Calibration_TipRack_DisplayName_lbl
        {
            get { return ResourceManager.GetString("Calibration_TipRack_DisplayName_lbl", _resourceCulture); }
        }

        public static string Calibration_Tube_DisplayName_lbl
        {
            get { return ResourceManager.GetString("Calibration_Tube_DisplayName_lbl", _resourceCulture); }
        }

        public static string Calibration_ZCalibration_Title
        {
            get { return ResourceManager.GetString("Calibration_ZCalibration_Title", _resourceCulture); }
        }

        public static string Cooling_Block_String
        {
            get { return ResourceManager.GetString("Cooling_Block_String", _resourceCulture); }
        }

        public static string CyclePipettorHead_StepLabel
        {
            get { return ResourceManager.GetString("CyclePipettorHead_StepLabel", _resourceCulture); }
        }

        /// <summary>
        /// The key is spelled as it stands here, and the resource entry must carry the same
        /// spelling for the lookup to find it.
        /// </summary>
        public static string ServiceProgressionDescripiton_lbl
        {
            get { return ResourceManager.GetString("ServiceProgressionDescripiton_lbl", _resourceCulture); }
        }

        public static string Service_Advance_StressTest_Title_lbl
        {
            get { return ResourceManager.GetString("Service_Advance_StressTest_Title_lbl", _resourceCulture); }
        }

        /// <summary>
        /// If _resourceCulture is null, GetString looks the string up for the current thread's UI
        /// culture.
        /// </summary>
        public static string Tip_Label
        {
            get { return ResourceManager.GetString("Tip_Label", _resourceCulture); }
        }
    }
}
