using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using DraviTec.Common.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects
{
    /// <summary>
    /// Self-validation lets the validation block look for SelfValidation methods on this type.
    /// </summary>
    [HasSelfValidation]
    public class SampleTO : DraviTec.Common.ObjectModel.Worktable.Liquid
    {
        #region Fields
        private bool isWorklistSampleSelected;
        private RalsatraObservableList<int> outputColumn;
        private string description;
        private string name;
        private Position wellPosition;

        #endregion

        #region Constructor
        public SampleTO()
        {
            // The name starts empty, not null.
            this.name = string.Empty;
            this.outputColumn = new RalsatraObservableList<int>();
            // IsAssigned depends on the column count, so any add or remove in the list raises
            // IsAssigned. The list is never replaced, so this one subscription lasts for the life
            // of the object.
            this.outputColumn.CollectionChanged += new NotifyCollectionChangedEventHandler(OutputColumn_CollectionChanged);
        }

        void OutputColumn_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsAssigned);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the lysis volumes of the sample that depend on its data type (null when it has none).
        /// </summary>
        public DataTypeSpecificLysisTO DataTypeSpecificLysisTO { get; set; }

        public string Description
        {
            get { return this.description; }
            set
            {
                if (this.description != value)
                {
                    this.description = value;
                    this.OnPropertyChanged(Resources.StringLiterals.Description);
                }
            }
        }

        public string Name
        {
            get { return this.name; }
            set
            {

                // The comparison uses the untrimmed value. Setting " A1 " while the name is "A1"
                // counts as a change, stores "A1" again and still notifies.
                if (this.name != value)
                {
                    this.name = value;
                    this.name = this.name.ToString().Trim();
                    this.OnPropertyChanged(Resources.StringLiterals.Name);
                }
            }
        }

        public Position WellPosition
        {
            get { return this.wellPosition; }
            set
            {
                if (this.wellPosition != value)
                {
                    this.wellPosition = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.WellPosition);
                }
            }
        }

        /// <summary>
        /// Gets the name of the sample (its <see cref="Name"/>).
        /// </summary>
        [XmlIgnore]
        public string SampleName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Gets the position of the sample (its <see cref="WellPosition"/>).
        /// </summary>
        [XmlIgnore]
        public Position Position
        {
            get { return this.WellPosition; }
        }

        /// <summary>
        /// Gets or sets whether the sample cannot be assigned to the output plate.
        /// </summary>
        public bool IsUnassignable { get; set; }

        /// <summary>
        /// Gets or sets the number of the collection tube plate the sample goes to.
        /// </summary>
        public int CollectionTubePlateNumber { get; set; }

        public string Label
        {
            // This reads the label from WellPosition, so WellPosition has to be set first.
            get { return this.WellPosition.Label; }
        }

        /// <summary>
        /// The worklist selection is a screen-only state and is not written to XML.
        /// </summary>
        [XmlIgnore]
        public bool IsWorklistSampleSelected
        {
            get { return this.isWorklistSampleSelected; }
            set
            {
                if (this.isWorklistSampleSelected != value)
                {
                    this.isWorklistSampleSelected = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsSampleSelected);
                }
            }
        }

        public RalsatraObservableList<int> OutputColumn
        {
            get { return this.outputColumn; }
        }

        public bool IsAssigned
        {
            get
            {
                // True once at least one output column is assigned. An empty list gives false.
                return this.OutputColumn.Count > 0 ? true : false;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clones the object without persistence information.
        /// </summary>
        public SampleTO DeepCloneWithoutPersistenceInformation()
        {
            return (SampleTO)CloneWithoutPersistenceInformation();
        }

        #endregion
    }
}
