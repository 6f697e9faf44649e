/*
 * Carries a run's general information for the run report as ready-made text: user, files,
 * instrument, dates, kit, plates and positions are all strings, so any formatting of dates,
 * duration or plate data is done by whoever fills the object. Only two members are bool flags, and
 * every property is an auto-property with no checks, so unset strings stay null.
 */
namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    /// <summary>
    /// The general information of a run as a run report shows it.
    /// </summary>
    public class GeneralInformationTO
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string UserName { get; set; }

        public string ExperimentFile { get; set; }

        public string OutputPlateFile { get; set; }

        public string Instrument { get; set; }

        public string PipettorHeadId { get; set; }

        public string StartDate { get; set; }

        public string EndDate { get; set; }

        /// <summary>
        /// Held separately from StartDate and EndDate; nothing here derives it from them or checks
        /// that they agree.
        /// </summary>
        public string Duration { get; set; }

        public string UserComment { get; set; }

        public string KitName { get; set; }

        public string KitLotNumber { get; set; }

        public string KitExpiryDate { get; set; }

        public string KitComment { get; set; }

        public string Runscript { get; set; }

        public string SampleType { get; set; }

        public string Pretreatment { get; set; }

        public string InputPlateId { get; set; }

        public string OutputPlateId { get; set; }

        public string PositionsNotUsed { get; set; }

        public string EmptyPosition { get; set; }

        public bool IsRecommendedByRalsatra { get; set; }

        public string ImagePaddingLeft { get; set; }

        public bool IsLoadedOutputPlate { get; set; }

        public string VolumeCalibrationUpdatedOn { get; set; }

        public string PlateImage { get; set; }

        public string ExceptionTitle { get; set; }
    }
}
