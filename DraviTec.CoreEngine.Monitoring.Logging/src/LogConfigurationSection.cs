/*
 * Exposes two optional log levels from an application configuration section, defaulting to Debug
 * for the main log and Verbose for hardware logging when an attribute is absent.
 */
using Ralsatra.ApplicationFramework.Foundation.Logging;
using System.Configuration;

namespace DraviTec.CoreEngine.Monitoring.Logging
{
    public class LogConfigurationSection : ConfigurationSection
    {

        [ConfigurationProperty("MainLogLevel", DefaultValue = RalsatraLogLevel.Debug, IsRequired = false)]
        public RalsatraLogLevel MainLogLevel
        {
            get
            {
                // The base indexer returns an object converted from the attribute text, so the
                // cast relies on the property's enum type.
                return (RalsatraLogLevel)this["MainLogLevel"];
            }
        }

        [ConfigurationProperty("HardwareLogLevel", DefaultValue = RalsatraLogLevel.Verbose, IsRequired = false)]
        public RalsatraLogLevel HardwareLogLevel
        {
            get
            {
                return (RalsatraLogLevel)this["HardwareLogLevel"];
            }
        }
    }
}
