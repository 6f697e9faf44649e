namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;

    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Integer range.
    /// </summary>
    [Serializable]
    public class IntegerRange : ObjectModelBase
    {
        #region Fields
        /// <summary>
        /// Instance of <see cref="Min"/> property.
        /// </summary>
        private int? min;

        /// <summary>
        /// Instance of <see cref="Max"/> property.
        /// </summary>
        private int? max;
        #endregion

        #region Constructor & Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="IntegerRange"/> class
        /// </summary>
        public IntegerRange()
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
        public int MinHelper
        {
            // Min.Value throws InvalidOperationException when Min is null, so serializing a range
            // with an unset Min fails. XmlSerializer reads this getter when writing.
            get { return Min.Value; }
            // On load the value goes through the Min setter and is notified as "Min". A missing
            // Min attribute leaves Min null. Example: Min="1" Max="3" gives Min 1 and Max 3.
            set { Min = value; }
        }

        /// <summary>
        /// Gets or sets the max. Since XmlSerializer does not support nullable types,
        /// this additional property is added to do serialization.
        /// </summary>
        [XmlAttribute("Max")]
        public int MaxHelper
        {
            // Same as MinHelper: throws while Max is null and writes the XML attribute Max.
            get { return Max.Value; }
            set { Max = value; }
        }

        /// <summary>
        /// Gets or sets the max.
        /// </summary>
        [XmlIgnore]
        public int? Max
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
        public int? Min
        {
            get
            {
                return this.min;
            }

            set
            {
                // There is no check that Min is at most Max. Min 4 with Max 2 is stored as is.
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
