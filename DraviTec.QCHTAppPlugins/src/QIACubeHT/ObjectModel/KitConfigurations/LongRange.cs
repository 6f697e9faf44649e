namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;

    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Long type range.
    /// </summary>
    [Serializable]
    public class LongRange : ObjectModelBase
    {
        #region Fields
        /// <summary>
        /// Instance of <see cref="Min"/> property.
        /// </summary>
        private long? min;

        /// <summary>
        /// Instance of <see cref="Max"/> property.
        /// </summary>
        private long? max;
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LongRange"/> class
        /// </summary>
        public LongRange()
            : base()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the min. Since XmlSerializer does not support nullable types,
        /// this additional property is added to do serialization.
        /// </summary>
        [XmlAttribute("Min")]
        public long MinHelper
        {
            // Min.Value throws InvalidOperationException when Min is null, so writing a range with
            // an unset Min fails. XmlSerializer uses this getter when serializing.
            get { return Min.Value; }
            // Loading routes through the Min setter, so the notification name is "Min". An absent
            // Min attribute leaves Min null. Example: Min="10" Max="60" gives Min 10 and Max 60.
            set { Min = value; }
        }

        /// <summary>
        /// Gets or sets the max. Since XmlSerializer does not support nullable types,
        /// this additional property is added to do serialization.
        /// </summary>
        [XmlAttribute("Max")]
        public long MaxHelper
        {
            // Same as MinHelper: throws while Max is null and maps to the XML attribute Max.
            get { return Max.Value; }
            set { Max = value; }
        }

        /// <summary>
        /// Gets or sets the max.
        /// </summary>
        [XmlIgnore]
        public long? Max
        {
            get
            {
                return this.max;
            }

            set
            {
                if (value != this.max)
                {
                    this.max = value;
                    base.OnPropertyChanged("Max");
                }
            }
        }

        /// <summary>
        /// Gets or sets the min.
        /// </summary>
        [XmlIgnore]
        public long? Min
        {
            get
            {
                return this.min;
            }

            set
            {
                // Min is not checked against Max. Min 90 with Max 30 is kept as given.
                if (value != this.min)
                {
                    this.min = value;
                    base.OnPropertyChanged("Min");
                }
            }
        }
        #endregion
    }
}
