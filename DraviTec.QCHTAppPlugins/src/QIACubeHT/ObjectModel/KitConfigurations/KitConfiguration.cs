namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Represents a kit configuration file of the QIAcube HT: the kit, the liquids it provides
    /// and the runscripts it offers.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://vendor.example/instrumentsuite/KitConfigurationQIAcubeHT-v01.xsd")]
    [XmlRoot(Namespace = "http://vendor.example/instrumentsuite/KitConfigurationQIAcubeHT-v01.xsd")]
    public class KitConfiguration : ObjectModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KitConfiguration"/> class.
        /// </summary>
        public KitConfiguration()
        {
            this.CompatibleInstruments = new List<CompatibleInstrument>();
            this.ProvidedLiquids = new List<ProvidedLiquid>();
            this.Runscript = new List<Runscript>();
        }

        /// <summary>
        /// Gets or sets the name (identifier) of the kit.
        /// </summary>
        [XmlElement("Identifier")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the product number of the kit.
        /// </summary>
        public string ProductNumber { get; set; }

        /// <summary>
        /// Gets or sets the kit information shown to the user.
        /// </summary>
        public string KitInformation { get; set; }

        /// <summary>
        /// Gets or sets the sample output of the kit.
        /// </summary>
        public string SampleOutput { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the kit runs only on the compatible instruments.
        /// </summary>
        public bool RestrictedToInstrument { get; set; }

        /// <summary>
        /// Gets or sets the instruments the kit is restricted to.
        /// </summary>
        [XmlElement("CompatibleInstrument")]
        public List<CompatibleInstrument> CompatibleInstruments { get; set; }

        /// <summary>
        /// Gets or sets the liquids the kit provides.
        /// </summary>
        [XmlElement("ProvidedLiquid")]
        public List<ProvidedLiquid> ProvidedLiquids { get; set; }

        /// <summary>
        /// Gets or sets the runscripts of the kit.
        /// </summary>
        [XmlElement("Runscript")]
        public List<Runscript> Runscript { get; set; }

        /// <summary>
        /// Gets or sets the path of the file the configuration was read from.
        /// </summary>
        [XmlIgnore]
        public string FilePath { get; set; }
    }
}
