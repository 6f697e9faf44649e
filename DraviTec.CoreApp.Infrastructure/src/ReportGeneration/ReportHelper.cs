namespace DraviTec.CoreApp.Infrastructure.ReportGeneration
{
    using System.Diagnostics;
    using System.IO;
    using Microsoft.Reporting.WinForms;

    /// <summary>
    /// Saves and opens generated reports.
    /// </summary>
    public static class ReportHelper
    {
        /// <summary>
        /// Renders the viewer's report as PDF into the given file.
        /// </summary>
        public static void SavePdf(ReportViewer reportViewer, string fileName)
        {
            File.WriteAllBytes(fileName, reportViewer.LocalReport.Render("PDF"));
        }

        /// <summary>
        /// Opens the report file with the program the system associates with it.
        /// </summary>
        public static void PreviewReport(string fileName)
        {
            Process.Start(fileName);
        }
    }
}
