namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    /// <summary>
    /// Represents the configuration for a sample tube.
    /// </summary>
    [Serializable]
    public class Tube : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// The tube Id.
        /// </summary>
        private string tubeId;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the tube Id.
        /// </summary>
        /// <value>The tube type Id.</value>
        [XmlAttribute("Id")]
        public string TubeId
        {
            get
            {
                return tubeId;
            }

            // Written as the Id attribute, like Plate and TipRack, so the element name tells them
            // apart. Ids that differ only in case count as different.
            set
            {
                if (value != tubeId)
                {
                    tubeId = value;
                }
            }
        }
        #endregion
    }
}
