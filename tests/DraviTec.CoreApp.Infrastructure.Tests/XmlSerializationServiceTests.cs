/*
 * Round-trips objects through XmlSerializationService and checks that a file changed after writing
 * is refused, and that derived types held in base-typed members come back as their own types. Each
 * test instance writes directory.xml inside a fresh GUID-named temporary folder. The folder is not
 * created here, so Serialize has to create it. Serialize's third argument is true and
 * Deserialize's second is false in every test.
 */
using System;
using System.IO;
using DraviTec.CoreApp.Infrastructure.Exceptions;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel.Experiments;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings;
using Xunit;

namespace DraviTec.CoreApp.Infrastructure.Tests
{
    public class XmlSerializationServiceTests
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "xml-" + Guid.NewGuid().ToString("N"), "directory.xml");

        [Fact]
        public void SignedFileReadsBackAndAChangedOneIsRefused()
        {
            XmlSerializationService service = new XmlSerializationService();
            // Writes a StandardDirectory with a report path that the edit below replaces.
            service.Serialize(new StandardDirectory { DirectoryType = DirectoryType.Report, DirectoryPath = @"C:\Reports" }, this.file, true);

            StandardDirectory loaded = service.Deserialize<StandardDirectory>(this.file, false);
            Assert.Equal(DirectoryType.Report, loaded.DirectoryType);
            Assert.Equal(@"C:\Reports", loaded.DirectoryPath);

            // Only the stored path changes and the XML stays well-formed, so the refusal cannot
            // come from a parse error: Deserialize must detect the changed content and throw
            // XmlSerializationServiceException.
            File.WriteAllText(this.file, File.ReadAllText(this.file).Replace(@"C:\Reports", @"D:\Elsewhere"));
            Assert.Throws<XmlSerializationServiceException>(() => service.Deserialize<StandardDirectory>(this.file, false));
        }

        /// <summary>
        /// The user settings the shell fetches at each sign-in (the experiment plug-in's user setting
        /// service): UserSettings holding the plug-in's PluginSettings where its type names the
        /// abstract PluginSettingsBase.
        /// </summary>
        [Fact]
        public void APluginsUserSettingsAreWrittenAndReadBack()
        {
            XmlSerializationService service = new XmlSerializationService();
            UserSettings settings = new UserSettings();
            // PluginSettings goes into a member typed as the abstract PluginSettingsBase, which is
            // the case the test covers.
            settings.UserSpecificPluginSettings.Add(new UserSpecificPluginSettings { UserID = "admin", PluginSettings = new PluginSettings { UserName = "admin" } });
            service.Serialize(settings, this.file, true);

            UserSpecificPluginSettings loaded = service.Deserialize<UserSettings>(this.file, false).UserSpecificPluginSettings[0];
            Assert.Equal("admin", loaded.UserID);
            // IsType proves that the concrete PluginSettings type survived the round trip, not
            // just the base type.
            Assert.Equal("admin", Assert.IsType<PluginSettings>(loaded.PluginSettings).UserName);
        }

        /// <summary>
        /// An experiment as the experiment plug-in saves it and the shell opens it: its plug-in's key
        /// and its QIACubeHTAssay with a sample.
        /// </summary>
        [Fact]
        public void AnExperimentWithItsAssaysSamplesIsWrittenAndReadBack()
        {
            XmlSerializationService service = new XmlSerializationService();
            QIACubeHTAssay assay = new QIACubeHTAssay();
            // One sample is nested inside the assay's QGAssay, which is in turn held through
            // Experiment's AssayBase.
            assay.QGAssay.SampleList.Add(new Sample { Name = "Sample 1" });
            AppPluginKey key = new AppPluginKey { Name = "QIAcubeHT", Instrument = Instrument.QIAcubeHT };
            service.Serialize(new Experiment { Name = "Experiment 1", PluginKey = key, AssayBase = assay }, this.file, true);

            Experiment loaded = service.Deserialize<Experiment>(this.file, false);
            // The plug-in key read back must compare equal to the key that was written.
            Assert.Equal(key, loaded.PluginKey);
            // Single fails unless exactly one sample comes back, and IsType checks the assay's
            // concrete type before the sample is reached.
            Assert.Equal("Sample 1", Assert.Single(Assert.IsType<QIACubeHTAssay>(loaded.AssayBase).QGAssay.SampleList).Name);
        }
    }
}
