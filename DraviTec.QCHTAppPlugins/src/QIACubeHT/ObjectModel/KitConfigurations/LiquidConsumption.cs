namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Represents the liquid consumption for a resource related to sample input.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://vendor.example/instrumentsuite/KitConfigurationQIAcubeHT-v01.xsd")]
    public class LiquidConsumption : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// The liquid Id of the current liquid consumption.
        /// </summary>
        private string liquidID;

        /// <summary>
        /// The volume consumption for each sample.
        /// </summary>
        private double volumePerSample;

        /// <summary>
        /// The volume of liquid wasted for each sample. 
        /// </summary>
        private double wasteVolumePerSample;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the kind of reagent consumed.
        /// </summary>
        [XmlAttribute]
        public ReagentTypes ReagentType { get; set; }

        /// <summary>
        /// Gets or sets the liquid Id of the current liquid consumption.
        /// </summary>
        /// <value>The liquid Id of the current liquid consumption.</value> 
        [XmlAttribute]
        public string LiquidID
        {
            get
            {
                return liquidID;
            }

            // Accepted as given. Null or empty is not rejected, and no notification is raised.
            set
            {
                liquidID = value;
            }
        }

        /// <summary>
        /// Gets or sets the volume consumption for each sample.
        /// </summary>
        /// <value>The volume consumption for each sample.</value>
        [XmlAttribute]
        public double VolumePerSample
        {
            // XmlSerializer writes doubles in invariant form, so the kit file uses a decimal point
            // whatever the UI culture.
            get
            {
                return volumePerSample;
            }

            // No range check is made, so zero, negative or NaN volumes are kept. A missing
            // attribute leaves 0 after deserialization.
            set
            {
                volumePerSample = value;
            }
        }

        /// <summary>
        /// Gets or sets the volume of liquid wasted for each sample.
        /// </summary>
        /// <value>The volume of liquid wasted for each sample. </value>
        [XmlAttribute]
        public double WasteVolumePerSample
        {
            get
            {
                return wasteVolumePerSample;
            }

            // Independent of VolumePerSample. Nothing here requires the waste volume to be smaller
            // than the consumed volume.
            set
            {
                wasteVolumePerSample = value;
            }
        }
        #endregion
    }
}
