namespace DraviTec.QCHTAppPlugins.QIACubeHT.Resources
{
    /// <summary>
    /// Names the plug-in compares plug-ins and environments with.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The name of this plug-in (QIACubeModule's instrument name).
        /// </summary>
        public const string QIACubeHT = "QIAcubeHT";

        /// <summary>
        /// The name of the touchscreen environment.
        /// </summary>
        public const string Touchscreen = "Touchscreen";

        /// <summary>
        /// The extension of an experiment template file, with its dot.
        /// </summary>
        public const string TemplateExtension = ".qpmt";

        /// <summary>
        /// The folder of the template list: Templates in the user's documents.
        /// </summary>
        public static readonly string TemplateListPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Templates");

        /// <summary>
        /// The folder, under the plug-in folder, that holds the alert sound files.
        /// </summary>
        public const string SoundFileName = "Sounds";

        /// <summary>
        /// The time stamp format of a plate ID (the one the plate IDs of a run are written with).
        /// </summary>
        public const string DateTimeFormatForPlateId = "ddMMMyyyyHHmmsszzz";

        /// <summary>
        /// Put before a sample's liquid ID to name a new reaction.
        /// </summary>
        public const string DEFAULT_REACTION_LIQUID_ID_PREFIX = "DEFAULT_REACTION_LIQUID_ID_PREFIX";

        /// <summary>
        /// Separates the sample's liquid ID and the reaction number in a reaction liquid ID.
        /// </summary>
        public const string REACTION_LIQUID_ID_SEPARATOR = "_";

        /// <summary>
        /// Put before the well labels of the output plate.
        /// </summary>
        public const string REACTION_PREFIX = "REACTION_PREFIX";

        /// <summary>
        /// Put before a reaction liquid ID when the runscript uses its worktable entries.
        /// </summary>
        public const string CARTRIDGE_LIQUID_ID_PREFIX = "CARTRIDGE_LIQUID_ID_PREFIX";

        /// <summary>
        /// The socket content name of the worktable starting socket.
        /// </summary>
        public const string WTSTARTING_SOCKET = "WTSTARTING_SOCKET";

        /// <summary>
        /// The region the worktable page shows its socket views in.
        /// </summary>
        public const string WorkTable = "WorkTable";

        /// <summary>
        /// The extension of a plate (scan result) CSV file, with its dot.
        /// </summary>
        public const string CSV_FILE_EXTENTION = ".csv";

        /// <summary>
        /// The file pattern plate files are searched with.
        /// </summary>
        public const string PLATE_FILE_SEARCH_PATTERN = "*" + CSV_FILE_EXTENTION;

        /// <summary>
        /// The application setting that names the scan result folder.
        /// </summary>
        public const string SCAN_RESULT_DEFAULT_DIRECTORY = "SCAN_RESULT_DEFAULT_DIRECTORY";

        /// <summary>
        /// The scan result folder, under the working folder, when no setting names one.
        /// </summary>
        public const string SCAN_RESULT_DEFAULT_FOLDER_NAME = "SCAN_RESULT_DEFAULT_FOLDER_NAME";

        /// <summary>
        /// The shape of a 96-well plate.
        /// </summary>
        public const DraviTec.Common.ObjectModel.Worktable.PlateShape PLATE_TYPE_96 = DraviTec.Common.ObjectModel.Worktable.PlateShape.Rectangular;

        /// <summary>
        /// The shape of a 384-well plate.
        /// </summary>
        public const DraviTec.Common.ObjectModel.Worktable.PlateShape PLATE_TYPE_384 = DraviTec.Common.ObjectModel.Worktable.PlateShape.Rectangular;

        /// <summary>
        /// Put between the start and the end time of a pause in the run log.
        /// </summary>
        public const string RunLog_Pause_EventToText = " - ";

        /// <summary>
        /// The format of the start and completion times of a run.
        /// </summary>
        public const string TimeFormat = "HH:mm:ss";

        /// <summary>
        /// The extension of a report file, with its dot.
        /// </summary>
        public const string PdfExtension = ".pdf";

        /// <summary>
        /// The start of a network (UNC) path.
        /// </summary>
        public const string UNCPrefix = DraviTec.CoreApp.Infrastructure.Protocol.ProtocolLoadManager.UNCPrefix;

        /// <summary>
        /// The instrument type a report of this plug-in names (the plug-in name).
        /// </summary>
        public const string IsQiaCubeHT = QIACubeHT;

        /// <summary>
        /// The labware, adapter and socket names the worktable page compares with.
        /// </summary>
        public static class InformationPage
        {
            public const string Plate = "Plate";

            public const string Adapter = "Adapter";

            public const string Tube = "Tube";

            public const string Tube2 = "Tube2";

            public const string Tip = "Tip";

            public const string TipChute = "TipChute";

            public const string WasteBottles = "WasteBottle";
        }
    }
}
