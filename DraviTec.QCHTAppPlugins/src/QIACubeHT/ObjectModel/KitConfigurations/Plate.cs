namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Represents the configuration for a sample plate.
    /// </summary>
    [Serializable]
    public class Plate : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// The plate Id.
        /// </summary>
        private string plateId;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the plate Id.
        /// </summary>
        /// <value>The plate type Id.</value>
        [XmlAttribute("Id")]
        public string PlateId
        {
            get
            {
                return plateId;
            }

            // Written as the Id attribute, like Tube and TipRack, so the element name tells them
            // apart. Ids that differ only in case count as different.
            set
            {
                if (value != plateId)
                {
                    plateId = value;
                }
            }
        }
        #endregion
    }
}
