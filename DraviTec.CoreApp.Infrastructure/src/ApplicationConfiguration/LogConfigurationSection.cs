using System.Configuration;
using Ralsatra.ApplicationFramework.Foundation.Logging;

namespace DraviTec.CoreApp.Infrastructure.ApplicationConfiguration
{
    /// <summary>
    /// The application's logging section: the level of the main log.
    /// </summary>
    public class LogConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("MainLogLevel", DefaultValue = RalsatraLogLevel.Debug, IsRequired = false)]
        public RalsatraLogLevel MainLogLevel
        {
            get { return (RalsatraLogLevel)this["MainLogLevel"]; }
        }
    }
}
