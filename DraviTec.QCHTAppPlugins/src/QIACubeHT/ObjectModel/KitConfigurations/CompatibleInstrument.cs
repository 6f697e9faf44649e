namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{

    using System;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Represents a compatible instrument with the current resource.
    /// </summary>
    [Serializable]
    [HasSelfValidation]
    public class CompatibleInstrument : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// The class for recognize leading and trailing white space.
        /// </summary>
        private Regex leadingTrailing;

        /// <summary>
        /// The serial number of the compatible instrument.
        /// </summary>
        private string serialNumber;

        /// <summary>
        /// The comment associated with the compatible instrument.
        /// </summary>
        private string comment;

        /// <summary>
        /// Indicates if the serial number is duplicated in extended library.
        /// </summary>
        private bool isDuplicate;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CompatibleInstrument"/> class.
        /// </summary>
        public CompatibleInstrument()
        {
            // Created per instance, so each CompatibleInstrument carries its own Regex object.
            leadingTrailing = new Regex("LEADING_TRAILING_WHITESPACE_PATTERN");
        }

        #region Properties  

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets boolean.
        /// Indicates if the serial number is duplicated in extended library.
        /// </summary>
        [XmlIgnore]
        public bool IsDuplicate
        {
            // XmlIgnore keeps this out of the kit file, so a deserialized instance starts with
            // false until it is set again.
            get
            {
                return isDuplicate;
            }

            set
            {
                // Raises IsDuplicate only on a real change, so setting the same flag twice
                // notifies once.
                if (value != isDuplicate)
                {
                    isDuplicate = value;
                    OnPropertyChanged("IsDuplicate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the serial number of the compatible instrument.
        /// </summary>
        /// <value>The serial number of the compatible instrument.</value>
        [XmlAttribute]
        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }

            set
            {
                // String inequality here is ordinal and case-sensitive. A change of letter case or
                // surrounding whitespace counts as a new value and notifies.
                if (value != serialNumber)
                {
                    serialNumber = value;
                    OnPropertyChanged("SerialNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the comment for compatible instrument.
        /// </summary>
        /// <value>The comment for compatible instrument.</value>
        [XmlAttribute]
        public string Comment
        {
            get
            {
                return comment;
            }

            set
            {
                // Null and empty are distinct values, so switching between them raises Comment.
                if (value != comment)
                {
                    comment = value;
                    OnPropertyChanged("Comment");
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Method to deep clone the CompatibleInstrument
        /// </summary>
        /// <returns> A CompatibleInstrument</returns>
        public CompatibleInstrument DeepClone()
        {
            // The cast throws InvalidCastException if Clone returns anything other than a
            // CompatibleInstrument.
            return (CompatibleInstrument)Clone();
        }
        #endregion
    }
}
