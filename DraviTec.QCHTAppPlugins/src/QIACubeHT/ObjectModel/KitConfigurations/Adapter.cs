namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Represents the configuration for an adapter.
    /// </summary>
    [Serializable]
    public class Adapter : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// The adapter Id.
        /// </summary>
        private string adapterId;

        /// <summary>
        /// The content of the adapter.
        /// </summary>
        private ObjectModelBase contentField;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the adapter Id.
        /// </summary>
        /// <value>The adapter Id.</value>
        [XmlAttribute("Id")]
        public string AdapterId
        {
            get
            {
                return adapterId;
            }

            // Written as the Id attribute. Unlike the PauseDuringRun and PlateDetails properties,
            // this setter raises no change notification.
            set
            {
                if (value != adapterId)
                {
                    adapterId = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the content of the transport accessory.
        /// </summary>
        /// <value>The content of the transport accessory.</value>
        [XmlElement("Tube", typeof(Tube))]
        [XmlElement("Plate", typeof(Plate))]
        public ObjectModelBase Content
        {
            // Only a Tube or a Plate can be written or read. The element name selects the type on
            // read, and XmlSerializer throws for any other ObjectModelBase subtype.
            get
            {
                return contentField;
            }

            set
            {
                contentField = value;
            }
        }
        #endregion
    }
}
