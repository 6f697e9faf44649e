namespace DraviTec.CoreApp.Infrastructure.ReportGeneration
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Reporting.WinForms;

    /// <summary>
    /// The outcome of a report generation: the report's data sources, or the error that stopped it.
    /// </summary>
    public class ReportGenerationCompletedArgs : EventArgs
    {
        public Exception Error { get; set; }

        public IEnumerable<ReportDataSource> DataSources { get; set; }

        public string ReportFileName { get; set; }
    }
}
