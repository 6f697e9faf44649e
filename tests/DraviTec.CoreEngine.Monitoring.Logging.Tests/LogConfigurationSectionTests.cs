/*
 * Checks how the LogConfiguration section reads its two log levels. ReadSection writes a temporary
 * config file that declares the section with its type, so that GetSection can parse it into
 * LogConfigurationSection. It opens the file through ConfigurationManager as a mapped exe
 * configuration, returns the parsed section and deletes the file afterwards. With no attributes,
 * MainLogLevel falls back to Debug and HardwareLogLevel to Verbose.
 */
using System.Configuration;
using System.IO;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Xunit;

namespace DraviTec.CoreEngine.Monitoring.Logging.Tests
{
    public class LogConfigurationSectionTests
    {
        private static LogConfigurationSection ReadSection(string sectionXml)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(
                path,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>" +
                "<section name=\"LogConfiguration\" type=\"DraviTec.CoreEngine.Monitoring.Logging.LogConfigurationSection, DraviTec.CoreEngine.Monitoring.Logging\" />" +
                "</configSections>" + sectionXml + "</configuration>");
            // The finally removes the temporary file whether or not reading the section throws.
            try
            {
                var configuration = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = path }, ConfigurationUserLevel.None);
                return (LogConfigurationSection)configuration.GetSection("LogConfiguration");
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SectionReadsLevelsFromConfigFile()
        {
            // The attribute values are written as the member names of RalsatraLogLevel.
            var section = ReadSection("<LogConfiguration MainLogLevel=\"Warning\" HardwareLogLevel=\"Error\" />");

            Assert.Equal(RalsatraLogLevel.Warning, section.MainLogLevel);
            Assert.Equal(RalsatraLogLevel.Error, section.HardwareLogLevel);
        }

        [Fact]
        public void SectionWithoutAttributesGivesDefaults()
        {
            var section = ReadSection("<LogConfiguration />");

            Assert.Equal(RalsatraLogLevel.Debug, section.MainLogLevel);
            Assert.Equal(RalsatraLogLevel.Verbose, section.HardwareLogLevel);
        }
    }
}
