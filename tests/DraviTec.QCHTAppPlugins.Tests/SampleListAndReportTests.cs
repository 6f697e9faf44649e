/*
 * Imports a sample list from a CSV file and saves a run report as PDF from two samples. Each test
 * works in its own folder under the temp path, which the constructor creates and Dispose deletes.
 * The CSV test parses one file twice, before and after appending a bad row, to show that a single
 * invalid row empties the whole result. The report test wires a service locator and an event
 * aggregator so that the asynchronous report generation raises its completion event, and the
 * event's handler writes the PDF. The third test calls the controller's sample-to-reaction match
 * through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using CommonServiceLocator;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreApp.Configuration.Tests;
using DraviTec.CoreApp.Infrastructure.ReportGeneration;
using DraviTec.CoreApp.ObjectModel.ReportTO;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.Unity;
using Microsoft.Reporting.WinForms;
using Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Unity;
using Xunit;

namespace DraviTec.QCHTAppPlugins.Tests
{
    /// <summary>
    /// The run's sample list imported from a CSV file, and the run report saved from the run's data.
    /// </summary>
    public class SampleListAndReportTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test-class instance keeps each test's files apart, since xUnit creates
        /// one instance per test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "run-" + Guid.NewGuid().ToString("N"));

        public SampleListAndReportTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            // The delete is recursive, so the CSV and PDF files the tests wrote are removed with
            // the folder.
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
            // The quoted label "C3" comes back without its quotes, and the header row yields no
            // sample, so three lines give two samples.
            Assert.Equal(new[] { "A1", "C3" }, samples.Select(s => s.WellPosition.Label));
            Assert.Equal(new[] { "Sample 1", "Sample 2" }, samples.Select(s => s.Name));

            // This row's sample name is an empty quoted field, and the second parse rereads the
            // whole file, including the two good rows.
            File.AppendAllLines(file, new[] { "D4,\"\"" });
            // One bad row makes the parse return no samples at all, not just the good ones.
            Assert.Empty(reader.ParseCSV(file));
            // The error list now holds exactly one entry, the mandatory-field message.
            Assert.Equal(ErrorMessages.MessageKeys.CSVMandatoryFields_msg, Assert.Single(reader.GetErrorList()).MessageId);
        }

        [Fact]
        public void RunReportIsSavedWithTheSamplesOfTheRun()
        {
            // As the run page does: the report generation announces the run's data sources, a
            // report viewer is filled with them and the report is saved as PDF.
            // The events deliver through the UI dispatcher and log through the logger of the
            // service locator.
            IUnityContainer locatorContainer = new UnityContainer();
            locatorContainer.RegisterInstance<IDispatcher>(new InlineDispatcher());
            locatorContainer.RegisterInstance<IRalsatraLoggerFacade>(new KitConfigurationServiceTests.RecordingLogger());
            var locator = new UnityServiceLocator(locatorContainer);
            // The locator provider is process-wide static state and stays set after this test. It
            // has to be in place before generation starts, because the events resolve through it.
            ServiceLocator.SetLocatorProvider(() => locator);
            var eventAggregator = new EventAggregator();
            var service = new ReportGenerationService(eventAggregator, new InlineDispatcher());
            // The test reads the PDF back from this path, while the handler saves to
            // args.ReportFileName, so the test relies on the two being the same path.
            var parameter = new ReportGenerationWorkerParameter { ReportFileNameForFooter = Path.Combine(this.folder, "Run1.pdf") };
            parameter.SampleInformationList.Add(new ReactionResultsTO { SampleID = "Sample 1", Output = "B1:A1", Status = "Processed" });
            parameter.SampleInformationList.Add(new ReactionResultsTO { SampleID = "Sample 2", Output = "B1:B1", Status = "Processed" });
            // The handler sets this event to signal the test thread, which waits on it below.
            var saved = new ManualResetEvent(false);
            // keepSubscriberReferenceAlive is true so the handler lambda stays referenced until
            // generation completes; PublisherThread runs it on whichever thread publishes.
            eventAggregator.GetEvent<ReportGenerationCompletedEvent>().Subscribe(
                args =>
                {
                    var reportViewer = new ReportViewer();
                    service.RefreshReport(reportViewer, args.DataSources);
                    ReportHelper.SavePdf(reportViewer, args.ReportFileName);
                    saved.Set();
                },
                ThreadOption.PublisherThread,
                true,
                null);

            // The PDF is known to exist only once the completion event has run the handler; this
            // call alone does not show that.
            service.GenerateReportAsync(new ServiceHandle(), parameter);

            // The wait gives up after 10000 ms and the test fails instead of hanging.
            Assert.True(saved.WaitOne(10000));
            // The bytes are decoded as text so that the PDF header, the trailer and the text
            // strings can be matched with string assertions.
            string report = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(parameter.ReportFileNameForFooter));
            Assert.StartsWith("%PDF-", report);
            // Each sample ID appears inside a PDF string operand, which shows that both entries of
            // SampleInformationList reached the rendered report.
            Assert.Contains("(    SampleID: Sample 1) '", report);
            Assert.Contains("(    SampleID: Sample 2) '", report);
            Assert.EndsWith("%%EOF\n", report);
        }

        [Fact]
        public void TheRunReportMatchesAUsedSampleToItsOwnReaction()
        {
            // The controller names WPF types, so the report's match of a used sample to its
            // reaction is run as the plug-in compiled it, with the sample the match is made for.
            MethodInfo match = typeof(QIACubeHTController).GetNestedTypes(BindingFlags.NonPublic)
                .SelectMany(type => type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
                .Single(method => method.Name.Contains("FillSampleInformation") && method.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(Reaction) }));
            // The match is an instance method of a non-public nested type of the controller.
            // Single fails if the search finds no such method taking only a Reaction, or more than
            // one.
            object report = Activator.CreateInstance(match.DeclaringType);
            var sample = new Sample { Name = "Sample 1" };
            // The nested type's field item holds the sample the match compares against, so setting
            // it fixes which sample counts as used.
            match.DeclaringType.GetField("item").SetValue(report, sample);

            // A reaction holding that same sample instance matches even in the PostRunFailed
            // state, while one holding a different, differently named sample does not.
            Assert.True((bool)match.Invoke(report, new object[] { new Reaction { Content = sample, State = LiquidState.PostRunFailed } }));
            Assert.False((bool)match.Invoke(report, new object[] { new Reaction { Content = new Sample { Name = "Sample 2" } } }));
        }
    }
}
