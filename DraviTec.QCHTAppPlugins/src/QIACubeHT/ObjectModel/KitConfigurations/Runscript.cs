namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A runscript of the kit: its code, the sample treatments it serves, its worktable and the
    /// liquids it consumes.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://vendor.example/instrumentsuite/KitConfigurationQIAcubeHT-v01.xsd")]
    public class Runscript : ObjectModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Runscript"/> class.
        /// </summary>
        public Runscript()
        {
            this.SampleTreatment = new List<SampleTreatment>();
            this.OptionalStep = new List<OptionalStep>();
            this.Worktable = new List<Socket>();
            this.LiquidConsumption = new List<LiquidConsumption>();
            this.OutputPlateColumnOrder = new List<string>();
        }

        /// <summary>
        /// Gets or sets the name of the runscript.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the runscript code sent to the instrument.
        /// </summary>
        public string RunscriptCode { get; set; }

        /// <summary>
        /// Gets or sets the information shown for the runscript.
        /// </summary>
        public string RunscriptInformation { get; set; }

        /// <summary>
        /// Gets or sets the socket the input plate stands in.
        /// </summary>
        public SocketPosition InputSocket { get; set; }

        /// <summary>
        /// Gets or sets the socket the output plate stands in.
        /// </summary>
        public SocketPosition OutputSocket { get; set; }

        /// <summary>
        /// Gets or sets the sample volume the runscript takes from each input well.
        /// </summary>
        public double SampleInputVolume { get; set; }

        /// <summary>
        /// Gets or sets the order in which the output plate's columns are filled.
        /// </summary>
        [XmlArrayItem("Column")]
        public List<string> OutputPlateColumnOrder { get; set; }

        /// <summary>
        /// Gets or sets the advanced options of the runscript.
        /// </summary>
        public AdvancedOptions AdvancedOptions { get; set; }

        /// <summary>
        /// Gets or sets the sample treatments the runscript serves.
        /// </summary>
        [XmlElement("SampleTreatment")]
        public List<SampleTreatment> SampleTreatment { get; set; }

        /// <summary>
        /// Gets or sets the optional steps of the runscript.
        /// </summary>
        [XmlElement("OptionalStep")]
        public List<OptionalStep> OptionalStep { get; set; }

        /// <summary>
        /// Gets or sets the sockets of the worktable the runscript needs.
        /// </summary>
        [XmlArrayItem("Socket")]
        public List<Socket> Worktable { get; set; }

        /// <summary>
        /// Gets or sets the liquids the runscript consumes.
        /// </summary>
        [XmlElement("LiquidConsumption")]
        public List<LiquidConsumption> LiquidConsumption { get; set; }
    }
}
