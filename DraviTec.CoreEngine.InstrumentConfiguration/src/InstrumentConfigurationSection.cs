namespace DraviTec.CoreEngine.InstrumentConfiguration
{
    using System.Configuration;
    using DraviTec.Common.Infrastructure;

    /// <summary>
    /// The "InstrumentConfiguration" section of the engine's configuration: the type of instrument
    /// the engine drives.
    /// </summary>
    public class InstrumentConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("InstrumentType", IsRequired = true)]
        public InstrumentType InstrumentType
        {
            get { return (InstrumentType)this["InstrumentType"]; }
        }
    }
}
