/*
 * Adds Messages string properties that each look up the resource named like the property through
 * the class's ResourceManager and _resourceCulture, fetching afresh on every read.
 */
namespace DraviTec.CoreApp.CommonDialogs.Resources
{
    /// <summary>
    /// Messages strings the code reads that the other pieces of the class do not declare; text is the key (Empty's is
    /// empty: the calibration's labware page asks for every socket with it).
    /// </summary>
    public partial class Messages
    {
        /// <summary>
        /// Returns null when the resource files hold no entry named Calibration, so a caller that
        /// formats or shows it must handle null.
        /// </summary>
        public static string Calibration
        {
            get { return ResourceManager.GetString("Calibration", _resourceCulture); }
        }

        public static string CoolingBlockStatus
        {
            get { return ResourceManager.GetString("CoolingBlockStatus", _resourceCulture); }
        }

        /// <summary>
        /// The key's suffix is part of the resource name, and the lookup matches names exactly,
        /// including case.
        /// </summary>
        public static string CoreEngine_Stopped_StopBusyMessage_msg
        {
            get { return ResourceManager.GetString("CoreEngine_Stopped_StopBusyMessage_msg", _resourceCulture); }
        }

        public static string DestAdapterSocket
        {
            get { return ResourceManager.GetString("DestAdapterSocket", _resourceCulture); }
        }

        public static string DiTipSocket
        {
            get { return ResourceManager.GetString("DiTipSocket", _resourceCulture); }
        }

        /// <summary>
        /// Empty names a resource entry, not string.Empty: its text comes from the resource files
        /// and can differ per culture.
        /// </summary>
        public static string Empty
        {
            get { return ResourceManager.GetString("Empty", _resourceCulture); }
        }

        public static string IsCoolingBlockRequired
        {
            get { return ResourceManager.GetString("IsCoolingBlockRequired", _resourceCulture); }
        }

        /// <summary>
        /// The two labware type keys differ only by their suffix, and each must match its own
        /// resource entry.
        /// </summary>
        public static string LabwareType_Plate
        {
            get { return ResourceManager.GetString("LabwareType_Plate", _resourceCulture); }
        }

        public static string LabwareType_Tube
        {
            get { return ResourceManager.GetString("LabwareType_Tube", _resourceCulture); }
        }

        public static string ListAvailability
        {
            get { return ResourceManager.GetString("ListAvailability", _resourceCulture); }
        }

        public static string NeededAdapter
        {
            get { return ResourceManager.GetString("NeededAdapter", _resourceCulture); }
        }

        public static string SelectAdapter
        {
            get { return ResourceManager.GetString("SelectAdapter", _resourceCulture); }
        }

        public static string SelectLabware
        {
            get { return ResourceManager.GetString("SelectLabware", _resourceCulture); }
        }

        /// <summary>
        /// Lookup is case-sensitive by default, so the lowercase t in this key must also appear in
        /// the resource entry's name.
        /// </summary>
        public static string SelectedtipRack
        {
            get { return ResourceManager.GetString("SelectedtipRack", _resourceCulture); }
        }

        public static string SrcAdapterSocket
        {
            get { return ResourceManager.GetString("SrcAdapterSocket", _resourceCulture); }
        }

        public static string SystemTest_StopBusyMessage_msg
        {
            get { return ResourceManager.GetString("SystemTest_StopBusyMessage_msg", _resourceCulture); }
        }

        /// <summary>
        /// The property name is the key, spelled out again as a literal, so renaming one without
        /// the other breaks the link.
        /// </summary>
        public static string System_Software_OperatedBy_QiaSystem_msg
        {
            get { return ResourceManager.GetString("System_Software_OperatedBy_QiaSystem_msg", _resourceCulture); }
        }

        public static string TroubleshootingTestPostTestInfo_lbl
        {
            get { return ResourceManager.GetString("TroubleshootingTestPostTestInfo_lbl", _resourceCulture); }
        }

        /// <summary>
        /// The digits are part of the key and must be matched exactly as written.
        /// </summary>
        public static string Worktable_BoardPosition07
        {
            get { return ResourceManager.GetString("Worktable_BoardPosition07", _resourceCulture); }
        }
    }
}
