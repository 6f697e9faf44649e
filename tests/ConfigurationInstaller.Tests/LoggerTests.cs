/*
 * Checks that the logger starts when the application's configuration has no LogConfiguration
 * section. The start runs in a separate AppDomain whose configuration file holds only an empty
 * configuration element, and that domain is unloaded and its folder deleted afterwards.
 */
namespace ConfigurationInstaller.Tests
{
    using System;
    using System.IO;
    using Xunit;

    public class LoggerTests
    {
        /// <summary>
        /// The installer started with a configuration that has no LogConfiguration section: the
        /// logger starts with its default sinks.
        /// </summary>
        [Fact]
        public void LoggerStartsWithoutALogConfigurationSection()
        {
            string folder = Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string config = Path.Combine(folder, "ConfigurationInstaller.exe.config");
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration />");
            // The configuration file is fixed per AppDomain, so a new domain is how the logger
            // gets this file. ApplicationBase keeps the test's own folder, so the same assemblies
            // load there.
            AppDomain domain = AppDomain.CreateDomain("installer", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                domain.SetData("folder", folder);
                domain.DoCallBack(StartLogger);
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        private static void StartLogger()
        {
            Logger.InitializeLogger((string)AppDomain.CurrentDomain.GetData("folder"));
            Assert.NotNull(Logger.GetLogger());
        }
    }
}
