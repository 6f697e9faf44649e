namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;

    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Object reperesenting advanced options.
    /// </summary>
    [Serializable]
    public class AdvancedOptions : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// Instance of <see cref="RangeTotalElutionVolume"/> property.
        /// </summary>
        private DoubleRange rangeTotalElutionVolume;

        /// <summary>
        /// Instance of <see cref="DefaultTotalElutionVolume"/> property.
        /// </summary>
        private double? defaultTotalElutionVolume;

        /// <summary>
        /// Instance of <see cref="RangeElutionSteps"/> property.
        /// </summary>
        private IntegerRange rangeElutionSteps;

        /// <summary>
        /// Instance of <see cref="DefaultElutionSteps"/> property.
        /// </summary>
        private int? defaultElutionSteps;

        /// <summary>
        /// Instance of <see cref="RangeVacuumIntensity"/> property.
        /// </summary>
        private DoubleRange rangeVacuumIntensity;

        /// <summary>
        /// Instance of <see cref="DefaultVacuumIntensity"/> property.
        /// </summary>
        private double? defaultVacuumIntensity;

        /// <summary>
        /// Instance of <see cref="RangeVacuumTime"/> property.
        /// </summary>
        private LongRange rangeVacuumTime;

        /// <summary>
        /// Instance of <see cref="DefaultVacuumTime"/> property.
        /// </summary>
        private long? defaultVacuumTime;

        /// <summary>
        /// Instance of <see cref="AllowUserChange"/> property.
        /// </summary>
        private bool allowUserChange;

        /// <summary>
        ///  Instance of <see cref="IsTopElute"/> property.
        /// </summary>
        private bool isTopElute;
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedOptions"/> class
        /// </summary>
        public AdvancedOptions()
          : base()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether advanced options are changeable or not.
        /// </summary>
        [XmlAttribute]
        public bool AllowUserChange
        {
            // Serialized as an XML attribute. When the kit file omits it, it stays false.
            get
            {
                return this.allowUserChange;
            }

            set
            {
                if (this.allowUserChange != value)
                {
                    this.allowUserChange = value;
                    base.OnPropertyChanged("AllowUserChange");
                }
            }
        }

        /// <summary>
        /// Gets or sets RangeTotalElutionVolume
        /// </summary>
        [XmlElement]
        public DoubleRange RangeTotalElutionVolume
        {
            get
            {
                return this.rangeTotalElutionVolume;
            }

            set
            {
                // Reference comparison: assigning a new range object always notifies, even if it
                // has the same Min and Max. Edits to Min or Max inside the range notify on the
                // range object, not here.
                if ((object)value != (object)this.rangeTotalElutionVolume)
                {
                    this.rangeTotalElutionVolume = value;
                    base.OnPropertyChanged("RangeTotalElutionVolume");
                }
            }
        }

        /// <summary>
        /// Gets or sets DefaultTotalElutionVolume
        /// </summary>
        [XmlElement]
        public double? DefaultTotalElutionVolume
        {
            get
            {
                return this.defaultTotalElutionVolume;
            }

            set
            {
                // Lifted comparison: null to a number notifies, and null to null does not. As an
                // element it can stay nullable, while the range bounds, being attributes, need
                // non-nullable helpers.
                if (value != this.defaultTotalElutionVolume)
                {
                    this.defaultTotalElutionVolume = value;
                    base.OnPropertyChanged("DefaultTotalElutionVolume");
                }
            }
        }

        /// <summary>
        /// Gets or sets RangeElutionSteps
        /// </summary>
        [XmlElement]
        public IntegerRange RangeElutionSteps
        {
            get
            {
                return this.rangeElutionSteps;
            }

            set
            {
                if ((object)value != (object)this.rangeElutionSteps)
                {
                    this.rangeElutionSteps = value;
                    base.OnPropertyChanged("RangeElutionSteps");
                }
            }
        }

        /// <summary>
        /// Gets or sets DefaultElutionSteps
        /// </summary>
        [XmlElement]
        public int? DefaultElutionSteps
        {
            get
            {
                return this.defaultElutionSteps;
            }

            set
            {
                // The default is not checked against RangeElutionSteps. A default of 5 with a Max
                // of 3 is stored as is.
                if (value != this.defaultElutionSteps)
                {
                    this.defaultElutionSteps = value;
                    base.OnPropertyChanged("DefaultElutionSteps");
                }
            }
        }

        /// <summary>
        /// Gets or sets RangeVacuumIntensity
        /// </summary>
        [XmlElement]
        public DoubleRange RangeVacuumIntensity
        {
            get
            {
                return this.rangeVacuumIntensity;
            }

            set
            {
                if ((object)value != (object)this.rangeVacuumIntensity)
                {
                    this.rangeVacuumIntensity = value;
                    base.OnPropertyChanged("RangeVacuumIntensity");
                }
            }
        }

        /// <summary>
        /// Gets or sets DefaultVacuumIntensity
        /// </summary>
        [XmlElement]
        public double? DefaultVacuumIntensity
        {
            get
            {
                return this.defaultVacuumIntensity;
            }

            set
            {
                if (value != this.defaultVacuumIntensity)
                {
                    this.defaultVacuumIntensity = value;
                    base.OnPropertyChanged("DefaultVacuumIntensity");
                }
            }
        }

        /// <summary>
        /// Gets or sets RangeVacuumTime
        /// </summary>
        [XmlElement]
        public LongRange RangeVacuumTime
        {
            get
            {
                return this.rangeVacuumTime;
            }

            set
            {
                if ((object)value != (object)this.rangeVacuumTime)
                {
                    this.rangeVacuumTime = value;
                    base.OnPropertyChanged("RangeVacuumTime");
                }
            }
        }

        /// <summary>
        /// Gets or sets DefaultVacuumTime
        /// </summary>
        [XmlElement]
        public long? DefaultVacuumTime
        {
            get
            {
                return this.defaultVacuumTime;
            }

            set
            {
                if (value != this.defaultVacuumTime)
                {
                    this.defaultVacuumTime = value;
                    base.OnPropertyChanged("DefaultVacuumTime");
                }
            }
        }
        #endregion
        /// <summary>
        /// Gets or sets if the the top elute option is selected.
        /// </summary>
        [XmlElement]
        public bool IsTopElute
        {
            // Declared outside the Properties region but serialized like the other elements. A kit
            // file without this element leaves it false.
            get
            {
                return this.isTopElute;
            }

            set
            {
                if (this.isTopElute != value)
                {
                    this.isTopElute = value;
                    base.OnPropertyChanged("IsTopElute");
                }
            }
        }
        #region Public Method

        #region DeepClone
        /// <summary>
        /// Create a deep clone of this object, including references to embedded
        /// objects.
        /// </summary>
        /// <returns>A new object which is a deep clone of this object.</returns>
        public AdvancedOptions DeepClone()
        {
            // The cast assumes the base Clone returns an AdvancedOptions. Any other type throws
            // InvalidCastException.
            return (AdvancedOptions)this.Clone();
        }
        #endregion

        #region DeepCloneWithoutPersistenceInformation
        /// <summary>
        /// Create a deep clone of this object, including references to embedded objects, but with
        /// persistence information cleared.
        /// </summary>
        /// <returns>A new object which is a deep clone of this object, but with persistence information
        /// cleared.</returns>
        public AdvancedOptions DeepCloneWithoutPersistenceInformation()
        {
            // Same cast assumption as DeepClone, applied to the base
            // CloneWithoutPersistenceInformation.
            return (AdvancedOptions)this.CloneWithoutPersistenceInformation();
        }
        #endregion

        #endregion
    }
}
