namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Represents the configuration for a TipRack.
    /// </summary>
    [Serializable]
    public class TipRack : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// The tip rack Id.
        /// </summary>
        private string tipRackId;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the tip rack Id.
        /// </summary>
        /// <value>The tip rack type Id.</value>
        [XmlAttribute("Id")]
        public string TipRackId
        {
            get
            {
                return tipRackId;
            }

            // Written as the Id attribute, like Tube and Plate, so the element name tells them
            // apart. Ids that differ only in case count as different.
            set
            {
                if (value != tipRackId)
                {
                    tipRackId = value;
                }
            }
        }
        #endregion
    }
}
