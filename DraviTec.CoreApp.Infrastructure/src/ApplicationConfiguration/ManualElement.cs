/*
 * Reads one add element of the manual section. Each property returns its attribute through the
 * base indexer and casts it to its declared type.
 */
using System.Configuration;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.CoreApp.Infrastructure.ApplicationConfiguration
{
    /// <summary>
    /// One manual: where its file is, its culture and chapter, and the instrument it is for.
    /// </summary>
    public class ManualElement : ConfigurationElement
    {
        /// <summary>
        /// UniqueKey and Path must be present, or the configuration system reports an error when
        /// the section is loaded. UniqueKey is also the key ManualElementCollection files the
        /// element under.
        /// </summary>
        [ConfigurationProperty("UniqueKey", IsRequired = true, IsKey = true)]
        public string UniqueKey
        {
            get { return (string)this["UniqueKey"]; }
        }

        [ConfigurationProperty("DisplayName", IsRequired = false)]
        public string DisplayName
        {
            get { return (string)this["DisplayName"]; }
        }

        [ConfigurationProperty("GlobalContext", IsRequired = false)]
        public string GlobalContext
        {
            get { return (string)this["GlobalContext"]; }
        }

        [ConfigurationProperty("Path", IsRequired = true)]
        public string Path
        {
            // Path is returned as written, and nothing here checks that the file exists.
            get { return (string)this["Path"]; }
        }

        [ConfigurationProperty("Culture", IsRequired = false)]
        public string Culture
        {
            get { return (string)this["Culture"]; }
        }

        [ConfigurationProperty("DefaultChapter", IsRequired = false)]
        public string DefaultChapter
        {
            get { return (string)this["DefaultChapter"]; }
        }

        /// <summary>
        /// When the attribute is absent, Instrument falls back to the default value given in its
        /// attribute.
        /// </summary>
        [ConfigurationProperty("Instrument", DefaultValue = InstrumentType.DraviTec, IsRequired = false)]
        public InstrumentType Instrument
        {
            get { return (InstrumentType)this["Instrument"]; }
        }
    }
}
