// Stand-in for the Report Viewer for Windows Forms (Microsoft.Reporting.WinForms): ReportViewer,
// its LocalReport and ReportDataSource, which the run step fills before it saves the report as
// PDF. The real library lays the data out by a report definition; this stand-in has no renderer:
// Render gives a plain document that lists each data source with the properties of its items.
// The code never shows the viewer, so it is a plain holder of its LocalReport here, not a control.
namespace Microsoft.Reporting.WinForms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;

    public class ReportViewer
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
        private const int LinesPerPage = 64;

        private readonly Collection<ReportDataSource> dataSources = new Collection<ReportDataSource>();

        public Collection<ReportDataSource> DataSources
        {
            get { return this.dataSources; }
        }

        /// <summary>
        /// Renders the data sources as a PDF document of text lines: each source's name, then
        /// "Property: value" for each property of each of its items.
        /// </summary>
        public byte[] Render(string format)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("The Report Viewer stand-in renders PDF only.");
            }

            var lines = new List<string>();
            foreach (ReportDataSource dataSource in this.dataSources)
            {
                lines.Add(dataSource.Name);
                IEnumerable items = dataSource.Value as IEnumerable ?? new[] { dataSource.Value };
                foreach (object item in items.Cast<object>().Where(i => i != null))
                {
                    lines.AddRange(item.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0)
                        .Select(p => "    " + p.Name + ": " + Convert.ToString(p.GetValue(item, null), CultureInfo.InvariantCulture)));
                    lines.Add(string.Empty);
                }
            }

            return WritePdf(lines);
        }

        private static byte[] WritePdf(IList<string> lines)
        {
            Encoding latin1 = Encoding.GetEncoding(28591);
            var objects = new List<string> { null, null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var pages = new List<string>();
            for (int first = 0; first == 0 || first < lines.Count; first += LinesPerPage)
            {
                var text = new StringBuilder("BT /F1 9 Tf 12 TL 40 810 Td");
                foreach (string line in lines.Skip(first).Take(LinesPerPage))
                {
                    text.Append(" (").Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '");
                }

                text.Append(" ET");
                objects.Add("<< /Length " + latin1.GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                pages.Add(objects.Count + " 0 R");
            }

            objects[0] = "<< /Type /Catalog /Pages 2 0 R >>";
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", pages) + "] /Count " + pages.Count + " >>";
            using (var stream = new MemoryStream())
            {
                var offsets = new List<long>();
                Action<string> write = s => { byte[] bytes = latin1.GetBytes(s); stream.Write(bytes, 0, bytes.Length); };
                write("%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(stream.Position);
                    write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }

                long xref = stream.Position;
                write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                offsets.ForEach(offset => write(offset.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n"));
                write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                return stream.ToArray();
            }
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
}
