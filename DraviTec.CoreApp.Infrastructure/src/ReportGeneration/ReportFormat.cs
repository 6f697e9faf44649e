namespace DraviTec.CoreApp.Infrastructure.ReportGeneration
{
    /// <summary>
    /// The extent of a generated run report.
    /// </summary>
    public enum ReportFormat
    {
        FullReport,
        SummaryReport
    }
}
