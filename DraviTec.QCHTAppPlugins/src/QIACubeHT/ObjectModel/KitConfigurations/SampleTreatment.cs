namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using System.Xml.Serialization;

    /// <summary>
    /// Class object which represents one sample treatment in a runscript file.
    /// </summary>
    [Serializable]
    public class SampleTreatment : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// Instance of <see cref="SampleType"/> property
        /// </summary>
        private string sampleType;

        /// <summary>
        /// Instance of <see cref="Pretreatment"/> property
        /// </summary>
        private string pretreatment;
        #endregion

        #region Constructor & Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SampleTreatment"/> class
        /// </summary>
        public SampleTreatment()
            : base()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the sample type.
        /// </summary>
        [XmlAttribute]
        public string SampleType
        {
            get
            {
                return this.sampleType;
            }

            set
            {
                // Null and empty strings compare unequal, so switching between them notifies.
                if (value != this.sampleType)
                {
                    this.sampleType = value;
                    base.OnPropertyChanged("SampleType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the pretreatment type.
        /// </summary>
        [XmlAttribute("PreTreatment")]
        public string Pretreatment
        {
            get
            {
                return this.pretreatment;
            }

            // The XML attribute is spelled PreTreatment, while the property and its notification
            // use Pretreatment. XML names are case-sensitive, so renaming either side leaves this
            // value null when existing kit files load.
            set
            {
                if (value != this.pretreatment)
                {
                    this.pretreatment = value;
                    base.OnPropertyChanged("Pretreatment");
                }
            }
        }
        #endregion
    }
}
