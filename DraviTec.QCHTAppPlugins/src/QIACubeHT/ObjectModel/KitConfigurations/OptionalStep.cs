namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;

    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Class object which represents one optional step in a runscript file.
    /// </summary>
    [Serializable]
    public class OptionalStep : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// Instance of <see cref="LiquidID"/> property
        /// </summary>
        private string liquidID;

        /// <summary>
        /// Instance of <see cref="DisplayName"/> property
        /// </summary>
        private string displayName;

        /// <summary>
        /// Instance of <see cref="VariableName"/> property
        /// </summary>
        private string variableName;

        /// <summary>
        /// Instance of <see cref="CheckedByDefault"/> property
        /// </summary>
        private bool checkedByDefault;
        #endregion

        #region Constructor & Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="OptionalStep"/> class
        /// </summary>
        public OptionalStep()
            : base()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the liquid id.
        /// </summary>
        [XmlAttribute("LiquidId")]
        public string LiquidID
        {
            get
            {
                return this.liquidID;
            }

            // Unlike the other setters, this one raises no change notification, so listeners are
            // not told when only LiquidID changes. In XML the attribute is spelled LiquidId, and
            // the spelling must match the kit files.
            set
            {
                this.liquidID = value;
            }
        }

        /// <summary>
        /// Gets or sets the displayed name.
        /// </summary>
        [XmlAttribute]
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            set
            {
                if (value != this.displayName)
                {
                    this.displayName = value;
                    base.OnPropertyChanged("DisplayName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the variable name.
        /// </summary>
        [XmlAttribute]
        public string VariableName
        {
            get
            {
                return this.variableName;
            }

            set
            {
                if (value != this.variableName)
                {
                    this.variableName = value;
                    base.OnPropertyChanged("VariableName");
                }
            }
        }

        /// <summary>
        /// Gets or sets CheckedByDefault
        /// </summary>
        [XmlAttribute]
        public bool CheckedByDefault
        {
            // A bool attribute missing from the kit file leaves this false.
            get
            {
                return this.checkedByDefault;
            }

            set
            {
                if (value != this.checkedByDefault)
                {
                    this.checkedByDefault = value;
                    base.OnPropertyChanged("CheckedByDefault");
                }
            }
        }

        /// <summary>
        /// Gets whether the step is selected for the run (its <see cref="CheckedByDefault"/>).
        /// </summary>
        [XmlIgnore]
        public bool IsSelected
        {
            get
            {
                return this.CheckedByDefault;
            }
        }

        /// <summary>
        /// Gets the identity of the step in its runscript (its <see cref="VariableName"/>).
        /// </summary>
        [XmlIgnore]
        public string UniqueId
        {
            get
            {
                return this.VariableName;
            }
        }
        #endregion

        #region Public Method

        #region DeepClone
        /// <summary>
        /// Create a deep clone of this object, including references to embedded
        /// objects.
        /// </summary>
        /// <returns>A new object which is a deep clone of this object.</returns>
        public OptionalStep DeepClone()
        {
            // The cast assumes the base Clone returns an OptionalStep. Any other type throws
            // InvalidCastException.
            return (OptionalStep)this.Clone();
        }
        #endregion

        #region DeepCloneWithoutPersistenceInformation
        /// <summary>
        /// Create a deep clone of this object, including references to embedded objects, but with
        /// persistence information cleared.
        /// </summary>
        /// <returns>A new object which is a deep clone of this object, but with persistence information
        /// cleared.</returns>
        public OptionalStep DeepCloneWithoutPersistenceInformation()
        {
            // Same cast assumption, applied to CloneWithoutPersistenceInformation.
            return (OptionalStep)this.CloneWithoutPersistenceInformation();
        }
        #endregion

        #endregion
    }
}
