namespace DraviTec.QCHTAppPlugins.QIACubeHT
{
    /// <summary>
    /// Keys the controller names liquids, logs and plate IDs with.
    /// </summary>
    public static class GlobalKeys
    {
        /// <summary>
        /// Joins the instrument serial number and the time stamp of a plate ID.
        /// </summary>
        public const string PlateIdFormat = "-";

        /// <summary>
        /// The liquid type of a sample; sample reactions carry it in their liquid ID.
        /// </summary>
        public const string Sample = "Sample";

        /// <summary>
        /// The name of the sample preparation process log.
        /// </summary>
        public const string SamplePreparation = "SamplePreparation";
    }

    /// <summary>
    /// Texts the controller writes into audit trail entries and the socket error list.
    /// </summary>
    public static class UIResources
    {
        /// <summary>
        /// The generating system and software of audit trail entries and process logs.
        /// </summary>
        public const string HardwareName = Resources.Constants.QIACubeHT;

        /// <summary>
        /// Put before a socket name in the socket error list.
        /// </summary>
        public const string SocketPositionPrefix = "SocketPositionPrefix";
    }

    /// <summary>
    /// Separators of the worktable information texts.
    /// </summary>
    public static class InterfaceConstants
    {
        /// <summary>
        /// Separates the parts of a type information text.
        /// </summary>
        public const string Prefix_Space = " ";

        /// <summary>
        /// Follows the liquid type of a tube group in a tube description.
        /// </summary>
        public const string Label_Tube = " Tube";
    }

    /// <summary>
    /// Prefixes of the default labware labels.
    /// </summary>
    public static class QIACubeHTDefaultConstants
    {
        /// <summary>
        /// Put before the well labels of the input plate.
        /// </summary>
        public const string INPUTPLATE = "INPUTPLATE";
    }

    /// <summary>
    /// The parts of the pause and socket exception summary texts.
    /// </summary>
    public static class Strings
    {
        public const string Tx75_1 = "Tx75_1";

        public const string Tx76_1 = "Tx76_1";

        public const string Tx76_2 = "Tx76_2";

        public const string Tx76_3 = "Tx76_3";

        public const string Tx76_4 = "Tx76_4";

        public const string Tx77_1 = "Tx77_1";

        public const string Tx78_1 = "Tx78_1";

        public const string Tx294_1 = "Tx294_1";
    }
}

namespace DraviTec.QCHTAppPlugins.QIACubeHT
{
    /// <summary>
    /// Settings of the files the plug-in reads.
    /// </summary>
    public static class ConfigurationSettings
    {
        /// <summary>
        /// The code page of the sample CSV files (Windows Western European, as spreadsheet programs write them).
        /// </summary>
        public const string FELEASE_COMPATIBLE_CSV_ENCODING = "Windows-1252";
    }
}

namespace DraviTec.QCHTAppPlugins.QIACubeHT
{
    /// <summary>
    /// The accessory names the run report writes for a socket's adapter.
    /// </summary>
    public static class AssayCommandSocketAccessoryName
    {
        /// <summary>
        /// The waste rack of socket B1.
        /// </summary>
        public const string QC_WASTE_RACK = "QC_WASTE_RACK";
    }

    /// <summary>
    /// The liquids the run report looks up on a plate by name.
    /// </summary>
    public enum LiquidType
    {
        /// <summary>
        /// The liquid of the input cartridge.
        /// </summary>
        INPUT_CARTRIDGE
    }
}
