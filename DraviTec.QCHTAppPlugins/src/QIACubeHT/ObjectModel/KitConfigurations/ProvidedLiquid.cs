namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A liquid provided by the kit.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://vendor.example/instrumentsuite/KitConfigurationQIAcubeHT-v01.xsd")]
    public class ProvidedLiquid : ObjectModelBase
    {
        /// <summary>
        /// Gets or sets the liquid id.
        /// </summary>
        [XmlAttribute]
        public string LiquidID { get; set; }

        /// <summary>
        /// Gets or sets the name of the liquid.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
    }
}
