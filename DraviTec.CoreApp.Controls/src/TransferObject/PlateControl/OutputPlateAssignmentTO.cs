namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    #region Using

    using System;
    using System.Diagnostics.CodeAnalysis;

    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
    using Common.ObjectModel.Worktable;

    using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;

    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

    using System.Xml.Serialization;

    #endregion Using

    /// <summary>
    /// Transfer object that assigns a pipetting order and pattern to an output plate. It keeps the
    /// sequence of selected orders and the last selected pattern value so undo and redo can compare
    /// states.
    /// </summary>
    [Serializable]
    [HasSelfValidation]
    public class OutputPlateAssignmentTO : ObjectModelBase
    {
        #region Fields

        private bool isAssignmentValid;

        private bool isRemoveAssignmentEnabled;

        private bool isTube;

        /// <summary>
        /// The selected order is serialized, but the history of selections is NonSerialized. After
        /// binary deserialization only the current choice remains, and the history field is null.
        /// </summary>
        private PipettingOrder selectedPipettingOrder;

        private PipettingOrder deserializedPipettingOrder;

        private Plate plate;

        /// <summary>
        /// NonSerialized and XmlIgnore keep the plate file out of both binary and XML
        /// serialization. After binary deserialization this field is null.
        /// </summary>
        [NonSerialized, XmlIgnore]
        private PlateFile outputPlateFile;

        private RalsatraObservableList<OutputPlateItemTO> outputPlateItemLists;

        private IRalsatraObservableList<PipettingOrder> pipettingOrders;

        /// <summary>
        /// Used to Undo the Selected pipetting pattern
        /// </summary>
        private PipettingPattern selectedPipettingPatternForUndo;


        /// <summary>
        /// Selected Pipetting Pattern for the Template,
        /// based on this property for visual representation
        /// the pipetting pattern symbols will be filled.
        /// </summary>
        [NonSerialized, XmlIgnore]
        private PipettingPatternTO selectedPipettingPattern;

        /// <summary>
        /// using TO here over the Domain so to update UI depending upon the IsOccupied
        /// IDataErrorInfo is not merged on the Domain
        /// </summary>
        [NonSerialized, XmlIgnore]
        private IRalsatraObservableList<PipettingPatternTO> pipettingPatternsTO;

        /// <summary>
        /// This should not be selected from the Domain as nvalid results might come up
        /// Pipetting Pattern should be a 96 Length collection and is updated as the user
        /// edits the Pipetting Order
        /// </summary>
        [NonSerialized, XmlIgnore]
        private IRalsatraObservableList<ValueTranslation<PipettingPattern>> pipettingPatterns;

        /// <summary>
        /// Used for undo Redo is calculating the difference bewtween the previous Selected Order 
        /// to the newly Selected Order
        /// </summary>
        [NonSerialized, XmlIgnore]
        private IRalsatraObservableList<PipettingOrder> historySelectedPipettingOrders;

        #endregion

        #region Property

        public bool IsTube
        {
            get
            {
                return this.isTube;
            }

            set
            {
                if (this.isTube == value)
                {
                    return;
                }

                this.isTube = value;
                this.OnPropertyChanged("IsTube");
            }
        }

        /// <summary>
        /// Gets the pipetting orders.
        /// </summary>
        public IRalsatraObservableList<PipettingOrder> PipettingOrders
        {
            get { return this.pipettingOrders; }
        }

        /// <summary>
        /// Gets or sets the pipetting patterns.
        /// </summary>
        /// <value>The pipetting patterns.</value>
        [XmlIgnore]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Required for undo redo deepclone in plate assignment")]
        public IRalsatraObservableList<PipettingPatternTO> PipettingPatternsTO
        {
            get { return this.pipettingPatternsTO; }
            set
            {
                // Only replacing the whole list is reported here; items added to or removed from
                // the same list raise nothing through this setter.
                if (this.pipettingPatternsTO == value)
                {
                    return;
                }

                this.pipettingPatternsTO = value;
                this.OnPropertyChanged("PipettingPatternsTO");
            }
        }

        /// <summary>
        /// Used for undo Redo is calculating the difference bewtween the previous Selected Order 
        /// to the newly Selected Order
        /// </summary>
        [XmlIgnore]
        public IRalsatraObservableList<PipettingOrder> HistorySelectedPipettingOrders
        {
            get { return this.historySelectedPipettingOrders; }
        }

        /// <summary>
        /// Gets or sets the selected pipetting order.
        /// </summary>
        /// <value>The selected pipetting order.</value>
        public PipettingOrder SelectedPipettingOrder
        {
            get
            {
                return this.selectedPipettingOrder;
            }

            set
            {
                if (this.selectedPipettingOrder == value)
                {
                    return;
                }

                this.selectedPipettingOrder = value;
                this.OnPropertyChanged("SelectedPipettingOrder");
                // Every new distinct value, including null, is appended after the change
                // notification. Handlers of that notification therefore see the history without
                // the new entry. Reassigning the current order adds nothing.
                this.historySelectedPipettingOrders.Add(this.selectedPipettingOrder);
            }
        }

        /// <summary>
        /// Selected pipetting order after action getting from PlateTemplateDesignDialogVM
        /// </summary>
        public PipettingOrder DeserializedPipettingOrder
        {
            get
            {
                return this.deserializedPipettingOrder;
            }

            set
            {
                if (this.deserializedPipettingOrder == value)
                {
                    return;
                }

                this.deserializedPipettingOrder = value;
                this.OnPropertyChanged("DeserializedPipettingOrder");
            }
        }

        ///<summary>
        ///Output plate file for this assignment
        ///</summary>
        [XmlIgnore]
        public PlateFile OutputPlateFile
        {
            get { return this.outputPlateFile; }
            set
            {
                if (this.outputPlateFile == value)
                {
                    return;
                }

                this.outputPlateFile = value;
                this.OnPropertyChanged("OutputPlateFile");
            }
        }
        
        public RalsatraObservableList<OutputPlateItemTO> OutputPlateItemLists
        {
            get { return this.outputPlateItemLists; }
        }

        /// <summary>
        /// using TO here over the Domain so to update UI depending upon the IsOccupied
        /// IDataErrorInfo is not merged on the Domain
        /// </summary>
        [XmlIgnore]
        public PipettingPatternTO SelectedPipettingPattern
        {
            get
            {
                return this.selectedPipettingPattern;
            }

            set
            {
                if (this.selectedPipettingPattern == value)
                {
                    return;
                }

                this.selectedPipettingPattern = value;
                // The undo value follows only non-null selections. Clearing the selection, or
                // choosing a pattern TO without a value, leaves the last recorded pattern in
                // place.
                if (this.SelectedPipettingPattern != null && this.SelectedPipettingPattern.PipettingPattern != null)
                {
                    // The undo value is set before the change notification, so handlers already
                    // see the matching value.
                    this.SelectedPipettingPatternForUndo = this.SelectedPipettingPattern.PipettingPattern.Value;
                }

                this.OnPropertyChanged("SelectedPipettingPattern");
            }
        }

        /// <summary>
        /// Gets or sets the selected pattern for undo.
        /// </summary>
        /// <value>The selected pattern for undo.</value>
        public PipettingPattern SelectedPipettingPatternForUndo
        {
            get { return this.selectedPipettingPatternForUndo; }
            set
            {
                // No change notification is raised, so bindings on this property are not refreshed
                // when it changes.
                if (this.selectedPipettingPatternForUndo != value)
                {
                    this.selectedPipettingPatternForUndo = value;
                }
            }
        }

        public bool IsRemoveAssignmentEnabled
        {
            get
            {
                return this.isRemoveAssignmentEnabled;
            }

            set
            {
                if (this.isRemoveAssignmentEnabled == value)
                {
                    return;
                }

                this.isRemoveAssignmentEnabled = value;
                this.OnPropertyChanged("IsRemoveAssignmentEnabled");
            }
        }

        public bool IsAssignmentValid
        {
            get
            {
                return this.isAssignmentValid;
            }

            set
            {
                if (this.isAssignmentValid == value)
                {
                    return;
                }

                this.isAssignmentValid = value;
                this.OnPropertyChanged("IsAssignmentValid");
            }
        }

        /// <summary>
        /// Gets or sets the Plate
        /// </summary>
        public Plate Plate
        {
            get
            {
                return this.plate;
            }

            set
            {
                if (this.plate == value)
                {
                    return;
                }

                this.plate = value;
                this.OnPropertyChanged("Plate");
            }
        }
        #endregion Property

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Performs a deep clone of the current model
        /// </summary>
        public new OutputPlateAssignmentTO DeepClone()
        {
            // Typed wrapper that hides the base DeepClone. The cast needs base.Clone to return
            // this runtime type.
            return (OutputPlateAssignmentTO)base.Clone();
        }

        /// <summary>
        /// Clones the model without persistence info.
        /// </summary>
        public new OutputPlateAssignmentTO DeepCloneWithoutPersistenceInformation()
        {
            // The same typed cast, applied to the clone without persistence information.
            return (OutputPlateAssignmentTO)base.CloneWithoutPersistenceInformation();
        }
    }
}
