// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ConfigurationElementTypeAttribute
// (not served): names the configuration element type of a custom provider, as LogFileFormatter declares it.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Names the configuration element type that describes a custom provider.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationElementTypeAttribute"/> class.
        /// </summary>
        /// <param name="configurationType">The configuration element type.</param>
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            this.ConfigurationType = configurationType;
        }

        /// <summary>
        /// Gets the configuration element type.
        /// </summary>
        public Type ConfigurationType { get; private set; }
    }
}
