/*
 * Tests KitConfigurationService by writing kit XML files, then calling ValidateXmlWithXsd,
 * RefreshKitList and LoadKitConfigFile and checking the KitConfiguration the service ends with.
 * Files go either into a temporary folder of this test instance's own or into the
 * KitConfigurations folder beside the application. xUnit builds a new instance for each test, so
 * each test gets a fresh folder, which Dispose removes. WriteKit produces one small kit in two
 * forms, with or without the optional step's CheckedByDefault flag. RecordingLogger keeps the
 * exceptions the service logs, so a rejection can be checked.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Ralsatra.ApplicationFramework.Internationalization;
using Xunit;

namespace DraviTec.QCHTAppPlugins.Tests
{
    /// <summary>
    /// Loading a kit configuration file: it is checked against the kit schema and read into the
    /// service's KitConfiguration.
    /// </summary>
    public class KitConfigurationServiceTests : IDisposable
    {
        /// <summary>
        /// The namespace of every kit root these tests write; the malformed file uses it too, so it
        /// differs from a valid kit only in being cut off.
        /// </summary>
        private const string KitNamespace = "http://vendor.example/instrumentsuite/KitConfigurationQIAcubeHT-v01.xsd";

        /// <summary>
        /// A GUID in "N" format (32 hex digits, no dashes) makes a folder name that no other test
        /// instance shares.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "kits-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// One logger serves every service a test builds; KitFileBreakingTheSchemaIsRejected reads
        /// its Exceptions.
        /// </summary>
        private readonly RecordingLogger logger = new RecordingLogger();

        public KitConfigurationServiceTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            // The recursive delete removes kit.xml and copies such as valid.xml; files written
            // into KitConfigurations are removed by their own tests' finally blocks instead.
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void ValidKitFileIsLoadedWithItsRunscripts()
        {
            string file = this.WriteKit("CheckedByDefault=\"true\"");
            var service = new KitConfigurationService(new EventAggregator(), this.logger);

            // After a true result, KitConfiguration holds the file's content, as the asserts that
            // follow read it.
            Assert.True(service.ValidateXmlWithXsd(file));

            KitConfiguration kit = service.KitConfiguration;
            Assert.Equal("Kit A", kit.Name);
            Assert.Equal("969999", kit.ProductNumber);
            Assert.Equal(file, kit.FilePath);
            Runscript runscript = Assert.Single(kit.Runscript);
            // The text "B1" of OutputSocket is read as SocketPosition.B1.
            Assert.Equal(SocketPosition.B1, runscript.OutputSocket);
            Assert.True(Assert.Single(runscript.OptionalStep).CheckedByDefault);
            Socket socket = Assert.Single(runscript.Worktable);
            Assert.Equal(ConfigurationState.Used, socket.ConfigState);
            Assert.IsType<TipRack>(socket.SocketContent);
        }

        [Fact]
        public void KitFileBreakingTheSchemaIsRejected()
        {
            // The optional step lacks its required CheckedByDefault attribute.
            string file = this.WriteKit(string.Empty);
            var service = new KitConfigurationService(new EventAggregator(), this.logger);

            // A schema failure gives false and at least one exception handed to the logger.
            Assert.False(service.ValidateXmlWithXsd(file));
            Assert.NotEmpty(this.logger.Exceptions);
        }

        [Fact]
        public void AKitBreakingTheSchemaLeavesTheNextValidKitValid()
        {
            string valid = Path.Combine(this.folder, "valid.xml");
            // The valid kit is copied away first, because the next WriteKit call overwrites
            // kit.xml with the broken one.
            File.Copy(this.WriteKit("CheckedByDefault=\"true\""), valid);
            var service = new KitConfigurationService(new EventAggregator(), this.logger);

            // The failing check runs first on the same service, so the true result that follows
            // shows a failure leaves nothing that fails the next file.
            Assert.False(service.ValidateXmlWithXsd(this.WriteKit(string.Empty)));
            Assert.True(service.ValidateXmlWithXsd(valid));
        }

        [Fact]
        public void MalformedKitFileIsRejected()
        {
            string file = Path.Combine(this.folder, "broken.xml");
            // Cut off inside Identifier, the XML is not well formed; the check must answer false
            // rather than throw.
            File.WriteAllText(file, "<KitConfiguration xmlns=\"" + KitNamespace + "\"><Identifier>Kit A");
            var service = new KitConfigurationService(new EventAggregator(), this.logger);

            Assert.False(service.ValidateXmlWithXsd(file));
        }

        [Fact]
        public void ShippedKitsAreListedAndLoadedAndAnUnsignedKitIsRefused()
        {
            // The kit files that ship, in the KitConfigurations folder of the laboratory folder
            // that the configuration names, as the build lays them out beside the application.
            string kits = Path.Combine(Directory.GetCurrentDirectory(), ConfigurationManager.AppSettings["Laboratory"], "KitConfigurations");
            string shipped = Path.Combine(kits, "DNA_Extraction_Kit.xml");
            string unsigned = Path.Combine(kits, "Unsigned_Kit.xml");
            // The copy is the shipped file's text passed through StripSignature with the kit
            // renamed, so it differs from a shipped kit only in what StripSignature removed.
            File.WriteAllText(unsigned, new TalritroSignerService().StripSignature(File.ReadAllText(shipped)).Replace("DNA Extraction Kit", "Unsigned Kit"));
            try
            {
                var service = new KitConfigurationService(new EventAggregator(), this.logger);

                // The argument names the kit to select; afterwards KitConfiguration is the RNA kit
                // (product number 900002).
                service.RefreshKitList("RNA Extraction Kit");

                // Only the two shipped kits are listed; "Unsigned Kit" is left out though its file
                // lies in the same folder.
                Assert.Equal(new[] { "DNA Extraction Kit", "RNA Extraction Kit" }, service.GiveKitConfigurations().OrderBy(k => k));
                Assert.Equal("900002", service.KitConfiguration.ProductNumber);
                Assert.Equal("DNase digestion", Assert.Single(Assert.Single(service.KitConfiguration.Runscript).OptionalStep).DisplayName);
                Assert.True(service.ValidateXmlWithXsd(shipped));
                Assert.True(service.ValidateXmlWithXsd(service.KitConfiguration.FilePath));
            }
            finally
            {
                // In finally, so a failed assertion does not leave the extra file among the
                // shipped kits for later tests.
                File.Delete(unsigned);
            }
        }

        [Fact]
        public void AScannedKitBreakingTheSchemaIsNotTakenAsTheKit()
        {
            string kits = Path.Combine(Directory.GetCurrentDirectory(), ConfigurationManager.AppSettings["Laboratory"], "KitConfigurations");
            string broken = Path.Combine(kits, "Broken_Kit.xml");
            string content = File.ReadAllText(this.WriteKit(string.Empty));
            // The broken kit carries the line GetTalriTroSignatureLine gives for its own content,
            // so what sets it apart from a shipped kit is its schema breach.
            File.WriteAllText(broken, content + new TalritroSignerService().GetTalriTroSignatureLine(content));
            try
            {
                var service = new KitConfigurationService(new EventAggregator(), this.logger);
                service.RefreshKitList("RNA Extraction Kit");

                // Asking for the broken kit by its product number 969999 yields an empty string,
                // and the RNA kit selected before stays current.
                Assert.Equal(string.Empty, service.LoadKitConfigFile("969999"));
                Assert.Equal("900002", service.KitConfiguration.ProductNumber);
            }
            finally
            {
                File.Delete(broken);
            }
        }

        private string WriteKit(string optionalStepFlag)
        {
            // The same name on every call: a second call overwrites the first file.
            string file = Path.Combine(this.folder, "kit.xml");
            File.WriteAllText(file,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<KitConfiguration xmlns=\"" + KitNamespace + "\">" +
                "<Identifier>Kit A</Identifier>" +
                "<ProductNumber>969999</ProductNumber>" +
                "<KitInformation>Kit A information</KitInformation>" +
                "<RestrictedToInstrument>false</RestrictedToInstrument>" +
                "<ProvidedLiquid LiquidID=\"AW1\" Name=\"Wash buffer\" />" +
                "<Runscript Name=\"Standard\">" +
                "<RunscriptCode>RS1</RunscriptCode>" +
                "<InputSocket>A1</InputSocket>" +
                "<OutputSocket>B1</OutputSocket>" +
                "<SampleInputVolume>200</SampleInputVolume>" +
                "<OutputPlateColumnOrder><Column>1</Column><Column>2</Column></OutputPlateColumnOrder>" +
                "<OptionalStep LiquidId=\"RNase\" DisplayName=\"RNase digestion\" VariableName=\"RNASE\" " + optionalStepFlag + " />" +
                "<Worktable><Socket DisplayOrder=\"1\" CarrierId=\"1\" ConfigState=\"Used\" Name=\"C1\"><TipRack Id=\"TR1\" /></Socket></Worktable>" +
                "<LiquidConsumption ReagentType=\"WashBuffer\" LiquidID=\"AW1\" VolumePerSample=\"800\" WasteVolumePerSample=\"0\" />" +
                "</Runscript>" +
                "</KitConfiguration>");
            return file;
        }

        /// <summary>
        /// Logger facade that keeps the exceptions it is given.
        /// </summary>
        internal class RecordingLogger : IRalsatraLoggerFacade
        {
            /// <summary>
            /// A public list, so the tests can read what the service logged.
            /// </summary>
            public readonly List<Exception> Exceptions = new List<Exception>();

            /// <summary>
            /// Messages by level are dropped; only exceptions are kept.
            /// </summary>
            public void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper)
            {
            }

            public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException)
            {
                this.Exceptions.Add(ex);
            }

            public void Log(RalsatraLogCategory category, Exception ex)
            {
                this.Exceptions.Add(ex);
            }

            public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category)
            {
                // Every level reports as enabled, so no log call of the service is skipped.
                return true;
            }

            public void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations)
            {
            }

            public void UnregisterLogSink(ILogSink sink)
            {
            }
        }
    }
}
