namespace DraviTec.CoreApp.CommonDialogs.Utility
{
    public static class Constants
    {
        #region Public Fields

        /// <summary>
        /// Being static readonly, these are assigned only here, when the class is first used.
        /// </summary>
        public static readonly string Off = "Off";

        public static readonly string On = "On";

        public static readonly string Unknown = "Unknown";

        public static readonly string Open = "Open";

        public static readonly string Closed = "Closed";

        /// <summary>The application setting that names the instrument type.</summary>
        public const string InstrumentTypeKey = "InstrumentType";

        /// <summary>The labware type of a tip adapter entry of the calibration work list.</summary>
        public const string TIPAdapterType = "TIP";

        /// <summary>The labware type of an entry whose calibration point source is a tip.</summary>
        public const string TIPAdapterType1 = "TIPRACK";

        /// <summary>The pattern of the file type filter that lists all files.</summary>
        public const string FilterListAll = "*.*";

        #endregion
    }
}
