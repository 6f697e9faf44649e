namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Represents the configuration of a Socket (contained by a socket in the QL) 
    /// on the Qiacube HT.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://vendor.example/instrumentsuite/KitConfigurationQIAcubeHT-v01.xsd")]
    public class Socket : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// The socketContent which is given to a socket.
        /// </summary>
        private ObjectModelBase socketContent;

        /// <summary>
        /// The socket name of the current socket configured in the resource.
        /// </summary>
        private SocketPosition name;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the socketContent configured for a socket in the resource.
        /// </summary>
        /// <value>The socketContent configured for a socket in the resource.</value>
        [XmlElement("Adapter", typeof(Adapter))]
        [XmlElement("Plate", typeof(Plate))]
        [XmlElement("TipRack", typeof(TipRack))]
        public ObjectModelBase SocketContent
        {
            // Only an Adapter, Plate or TipRack can be serialized here, and the element name picks
            // the type on read. An Adapter may itself hold a Tube or Plate.
            get
            {
                return socketContent;
            }

            set
            {
                socketContent = value;
            }
        }

        /// <summary>
        /// Gets or sets the place of the socket in the display order of its carrier.
        /// </summary>
        [XmlAttribute]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Gets or sets the carrier the socket is on.
        /// </summary>
        [XmlAttribute]
        public int CarrierId { get; set; }

        /// <summary>
        /// Gets or sets whether the runscript uses the socket's configuration.
        /// </summary>
        [XmlAttribute]
        public ConfigurationState ConfigState { get; set; }

        /// <summary>
        /// Gets or sets the sockets name of type SocketPosition.
        /// </summary>
        /// <value>The sockets name of type SocketPosition.</value>
        [XmlAttribute]
        public SocketPosition Name
        {
            // Written as the enum member name. Reading an unknown name throws, and a missing
            // attribute leaves the enum's zero value.
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }
        #endregion
    }
}
