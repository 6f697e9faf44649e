namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    /// <summary>
    /// The footer of a run report.
    /// </summary>
    public class ReportFooterInfoTO
    {
        public string InstrumentInfo { get; set; }

        public string ResultFileName { get; set; }

        public string UserInfo { get; set; }
    }
}
