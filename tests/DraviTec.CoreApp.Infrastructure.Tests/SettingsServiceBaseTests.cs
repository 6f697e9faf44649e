/*
 * Checks that SettingsServiceBase, given a data folder, saves global and advanced settings and
 * loads them back, and that it falls back to the defaults when a file is missing or cannot be
 * read. PluginSettingsService supplies the folder and the defaults. Its global defaults are a
 * PluginGlobalSettings, so a load with no saved file already returns the derived type. xUnit
 * creates a new class instance for each test, so each test gets its own GUID-named temporary
 * folder and never sees another test's files.
 */
using System;
using System.IO;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel.Settings;
using Xunit;

namespace DraviTec.CoreApp.Infrastructure.Tests
{
    /// <summary>A plug-in's own global settings, as a core plug-in derives them.</summary>
    [Serializable]
    public class PluginGlobalSettings : GlobalSettings
    {
        public int? DecontaminationTime { get; set; }
    }

    internal class PluginSettingsService : SettingsServiceBase
    {
        private readonly string dataPath;

        /// <summary>
        /// The base gets null for its first and third arguments and a NullLogger; these tests
        /// exercise only the folder and the defaults.
        /// </summary>
        public PluginSettingsService(string dataPath)
            : base(null, new NullLogger(), null)
        {
            this.dataPath = dataPath;
        }

        protected override string DataPath
        {
            get { return this.dataPath; }
        }

        protected override GlobalSettings GetDefaultGlobalSettings()
        {
            // The value 5 is what the second test expects back whenever no valid file is found.
            return new PluginGlobalSettings { DecontaminationTime = 5, BarcodePrinter = "None" };
        }

        protected override AdvancedSettings GetDefaultAdvancedSettings()
        {
            return new AdvancedSettings { LossOfStepsIterations = 5 };
        }
    }

    public class SettingsServiceBaseTests
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void SavedSettingsLoadBackAsThePluginsOwnType()
        {
            PluginSettingsService service = new PluginSettingsService(this.folder);
            // The cast holds on a first load because the defaults above are already a
            // PluginGlobalSettings.
            PluginGlobalSettings settings = (PluginGlobalSettings)service.LoadGlobalSettings();
            settings.DecontaminationTime = 12;
            settings.EmailSettings = new EmailSettings { SmtpSettings = new SmtpSettings { ServerSettings = new ServerSettings { Address = "smtp.local", Port = 25 } } };
            settings.BarcodeType = BarcodeType.DataMatrix;
            service.SaveGlobalSettings(settings);
            service.SaveAdvancedSettings(new AdvancedSettings { LossOfStepsIterations = 9 });

            // A second service on the same folder shows that the values come from disk and not
            // from the first instance's memory.
            PluginSettingsService reopened = new PluginSettingsService(this.folder);
            // IsType requires the exact derived type, so a load that returned a plain
            // GlobalSettings would fail here.
            PluginGlobalSettings loaded = Assert.IsType<PluginGlobalSettings>(reopened.LoadGlobalSettings());
            Assert.Equal(12, loaded.DecontaminationTime);
            Assert.Equal(BarcodeType.DataMatrix, loaded.BarcodeType);
            Assert.Equal("smtp.local", loaded.EmailSettings.SmtpSettings.ServerSettings.Address);
            Assert.Equal(25, loaded.EmailSettings.SmtpSettings.ServerSettings.Port);
            Assert.Equal(9, reopened.LoadAdvancedSettings().LossOfStepsIterations);
        }

        [Fact]
        public void MissingOrUnreadableFilesGiveTheDefaults()
        {
            // The folder does not exist yet, so this load has no file and must return the
            // defaults.
            PluginSettingsService service = new PluginSettingsService(this.folder);
            Assert.Equal(5, ((PluginGlobalSettings)service.LoadGlobalSettings()).DecontaminationTime);

            Directory.CreateDirectory(this.folder);
            // A file under the global settings name whose text is not settings XML must also give
            // the defaults, not an exception.
            File.WriteAllText(Path.Combine(this.folder, "GlobalSettings.xml"), "not settings");
            Assert.Equal(5, ((PluginGlobalSettings)service.LoadGlobalSettings()).DecontaminationTime);
        }
    }
}
