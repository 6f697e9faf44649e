// Stand-in for the Report Viewer for Windows Forms (Microsoft.Reporting.WinForms): ReportViewer,
// its LocalReport and ReportDataSource, which the run step fills before it saves the report as
// PDF. Rendering is the real library's work: Render throws NotSupportedException here.
namespace Microsoft.Reporting.WinForms
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Forms;

    public class ReportViewer : UserControl
    {
        private readonly LocalReport localReport = new LocalReport();

        public LocalReport LocalReport
        {
            get { return this.localReport; }
        }

        public void RefreshReport()
        {
        }
    }

    public sealed class LocalReport
    {
        private readonly Collection<ReportDataSource> dataSources = new Collection<ReportDataSource>();

        public string ReportPath { get; set; }

        public string ReportEmbeddedResource { get; set; }

        public Collection<ReportDataSource> DataSources
        {
            get { return this.dataSources; }
        }

        public byte[] Render(string format)
        {
            throw new NotSupportedException("Rendering a report needs the Report Viewer library, which this stand-in replaces.");
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            throw new NotSupportedException("Rendering a report needs the Report Viewer library, which this stand-in replaces.");
        }
    }

    public sealed class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public sealed class Warning
    {
        public string Message { get; private set; }
    }
}
