namespace DraviTec.CoreApp.Infrastructure.ReportGeneration
{
    /// <summary>
    /// The kind of run report to generate.
    /// </summary>
    public enum ReportType
    {
        BasicReport,
        AdvancedReport,
        QcReport,
        Summary,
        Detailed,
        FullReport
    }
}
