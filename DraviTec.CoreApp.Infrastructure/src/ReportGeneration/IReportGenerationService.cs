namespace DraviTec.CoreApp.Infrastructure.ReportGeneration
{
    using System.Collections.Generic;
    using Microsoft.Reporting.WinForms;
    using Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices;

    /// <summary>
    /// Generates run reports in the background and shows them in a report viewer.
    /// </summary>
    public interface IReportGenerationService
    {
        void GenerateReportAsync(ServiceHandle handle, ReportGenerationWorkerParameter parameter);

        void RefreshReport(ReportViewer reportViewer, IEnumerable<ReportDataSource> dataSources);
    }
}
