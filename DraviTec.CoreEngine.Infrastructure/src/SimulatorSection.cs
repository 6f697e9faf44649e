namespace DraviTec.CoreEngine.Infrastructure
{
    using System.Configuration;

    /// <summary>
    /// Configuration class for the <see cref="SimulatorClient"/>
    /// </summary>
    public class SimulatorSection : ConfigurationSection
    {
        /// <summary>
        /// Gets the configured serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        [ConfigurationProperty("SerialNumber", IsRequired = true)]
        public string SerialNumber
        {
            get
            {
                // IsRequired makes the configuration system reject a section without this
                // attribute when it loads, so the cast does not see a missing value.
                return (string)this["SerialNumber"];
            }
        }

        /// <summary>
        /// Gets the configured pipettor head id.
        /// </summary>
        /// <value>
        /// The pipettor head id.
        /// </value>
        [ConfigurationProperty("PipettorHeadId", IsRequired = true)]
        public string PipettorHeadId
        {
            get
            {
                // Returned as a string; nothing here checks its format.
                return (string)this["PipettorHeadId"];
            }
        }
    }
}
