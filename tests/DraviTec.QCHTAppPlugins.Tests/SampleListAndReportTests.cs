using System;
using System.IO;
using System.Linq;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using Microsoft.Practices.Composite.Events;
using Xunit;

namespace DraviTec.QCHTAppPlugins.Tests
{
    /// <summary>
    /// The run's sample list imported from a CSV file, and the run report saved from the run's data.
    /// </summary>
    public class SampleListAndReportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "run-" + Guid.NewGuid().ToString("N"));

        public SampleListAndReportTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void CsvSampleListImportsPlainAndQuotedRowsAndRefusesASampleWithoutName()
        {
            string file = Path.Combine(this.folder, "samples.csv");
            // The reader splits the file into records at the platform's line ends.
            File.WriteAllLines(file, new[] { "Tube Label,Sample Name", "A1,Sample 1", "\"C3\",Sample 2" });
            var reader = new CSVReaderService(new EventAggregator(), new KitConfigurationServiceTests.RecordingLogger());

            var samples = reader.ParseCSV(file);

            Assert.Empty(reader.GetErrorList());
            Assert.Equal(new[] { "A1", "C3" }, samples.Select(s => s.WellPosition.Label));
            Assert.Equal(new[] { "Sample 1", "Sample 2" }, samples.Select(s => s.Name));

            File.AppendAllLines(file, new[] { "D4,\"\"" });
            Assert.Empty(reader.ParseCSV(file));
            Assert.Equal(ErrorMessages.MessageKeys.CSVMandatoryFields_msg, Assert.Single(reader.GetErrorList()).MessageId);
        }
    }
}
