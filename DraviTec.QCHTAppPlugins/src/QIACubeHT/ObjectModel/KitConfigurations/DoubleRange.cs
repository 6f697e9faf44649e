namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;

    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Double type range.
    /// </summary>
    [Serializable]
    public class DoubleRange : ObjectModelBase
    {
        #region Fields
        /// <summary>
        /// Instance of <see cref="Min"/> property.
        /// </summary>
        private double? min;

        /// <summary>
        /// Instance of <see cref="Max"/> property.
        /// </summary>
        private double? max;
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleRange"/> class
        /// </summary>
        public DoubleRange()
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
        public double MinHelper
        {
            // Min.Value throws InvalidOperationException while Min is null, so serializing an
            // unset Min fails. XmlSerializer reads and writes this attribute in culture-invariant
            // form, so "0.5" is valid and "0,5" is not.
            get { return Min.Value; }
            // Loading goes through the Min setter and notifies as "Min". An absent Min attribute
            // leaves Min null. Example: Min="0.5" Max="2.5" gives Min 0.5 and Max 2.5.
            set { Min = value; }
        }

        /// <summary>
        /// Gets or sets the max. Since XmlSerializer does not support nullable types,
        /// this additional property is added to do serialization.
        /// </summary>
        [XmlAttribute("Max")]
        public double MaxHelper
        {
            // Same as MinHelper: throws while Max is null and maps to the XML attribute Max.
            get { return Max.Value; }
            set { Max = value; }
        }

        /// <summary>
        /// Gets or sets the max.
        /// </summary>
        [XmlIgnore]
        public double? Max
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
        public double? Min
        {
            get
            {
                return this.min;
            }

            set
            {
                // No ordering check between Min and Max. Because NaN is never equal to itself,
                // assigning NaN notifies every time.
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
