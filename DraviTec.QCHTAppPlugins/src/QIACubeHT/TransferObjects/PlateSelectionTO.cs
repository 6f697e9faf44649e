/*
 * Holds one run's plate-selection choices as a bindable transfer object: the input and output
 * labware lists, the selected plate of each, the sample lists, the cooling-block flags and the
 * mode flags for input samples and the output plate. Most setters store a value only when it
 * differs, then raise change notifications for that property and for the read-only flags computed
 * from it, so a bound view re-reads those flags too. Selecting an input plate that has a name also
 * appends it to PreviousSelectedInputPlates. CheckValidation acts as the self-validation hook and
 * reports each selected plate that is missing, has no id or still shows its select-plate label.
 * Cloning is delegated to the base class.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages;
using System.Xml.Serialization;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects
{
    /// <summary>
    /// Together with the [SelfValidation] attribute on CheckValidation, this tells Enterprise
    /// Library validation to call that method when the object is validated.
    /// </summary>
    [HasSelfValidation]
    [System.Serializable()]
    public class PlateSelectionTO : ObjectModelBase
    {
        #region Fields
        private PlateFile outputPlateFile;
        private string inputPlateFileName;
        private RalsatraObservableList<SampleTO> sampleList;

        private bool isInputSampleChecked;
        private bool isInputUseCoolingBlock;
        private bool isInputUseCoolingBlockEnabled;
        private bool isInputNewSampleSelected;
        private bool isInputLoadSampleSelected;
        private bool isValidationRequired;
        private bool isFileSelected;

        /// <summary>
        /// Only the constructor assigns the list fields, so bound views keep one instance for the
        /// object's lifetime, and callers fill the lists through the getters.
        /// </summary>
        private IRalsatraObservableList<LabwareTO> inputPlate;
        /// <summary>
        /// Grows on each change of SelectedInputPlate to a plate with a non-null name, and nothing
        /// in this class removes entries, so a plate selected twice appears twice.
        /// </summary>
        private RalsatraObservableList<LabwareTO> previousSelectedInputPlates;
        private LabwareTO selectedInputPlate;
		private RalsatraObservableList<SampleTO> currentSamplelist;
		private bool isAutoDefineSamples;

        private bool isOutputUseCoolingBlock;
        private bool isOutputUseCoolingBlockEnabled;
        private bool isExistingOutputPlateSelected;
        private bool isNewOutputPlateSelected;
        private PlateFile inputPlateFile;

        private IRalsatraObservableList<LabwareTO> outputPlate;
        /// <summary>
        /// SelectedOutputPlate does not add to this list, so only callers fill it.
        /// </summary>
        private RalsatraObservableList<LabwareTO> previousSelectedOutputPlates;
        private LabwareTO selectedOutputPlate;
        #endregion

        #region Constructor
        public PlateSelectionTO()
        {
            // The new-sample and new-output-plate modes start on, and their counterparts start
            // off, so at first IsOutputPlateTypeEnabled is true and IsLoadOutputPlateEnabled is
            // false.
            this.isInputNewSampleSelected = true;
            this.isNewOutputPlateSelected = true;

            // Initialize plate list
            this.inputPlate = new RalsatraObservableList<LabwareTO>();
            this.outputPlate = new RalsatraObservableList<LabwareTO>();
            this.sampleList = new RalsatraObservableList<SampleTO>();

            this.previousSelectedInputPlates = new RalsatraObservableList<LabwareTO>();
            this.previousSelectedOutputPlates = new RalsatraObservableList<LabwareTO>();
            this.currentSamplelist = new RalsatraObservableList<SampleTO>();

        }
        #endregion

        #region Properties

        public string InputPlateFileName
        {
            get { return this.inputPlateFileName; }
            set
            {
                // Strings compare by value here, so assigning the same file name again raises no
                // notification.
                if (this.inputPlateFileName != value)
                {
                    this.inputPlateFileName = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.InputPlateFileName);
                }
            }
        }
        #region Input Sample
        /// <summary>
        /// The PlateFile objects are left out of XML serialization, while InputPlateFileName, a
        /// public read/write string, is still written.
        /// </summary>
        [XmlIgnore]
        public PlateFile InputPlateFile
        {
            get { return this.inputPlateFile; }
            set
            {
                if (this.inputPlateFile != value)
                {
                    this.inputPlateFile = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.InputPlateFile);
                }
            }
        }
        [XmlIgnore]
        public PlateFile OutputPlateFile
        {
            get { return this.outputPlateFile; }
            set
            {
                if (this.outputPlateFile != value)
                {
                    this.outputPlateFile = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.OutputPlateFile);
                }
            }
        }

        /// <summary>
        /// The property is get-only, so XML deserialization adds items to the list the constructor
        /// created instead of replacing it.
        /// </summary>
        public RalsatraObservableList<SampleTO> SampleList
        {
            get { return this.sampleList; }
        }

        public bool IsInputSampleChecked
        {
            get { return this.isInputSampleChecked; }
            set
            {
                if (this.isInputSampleChecked != value)
                {
                    this.isInputSampleChecked = value;
                    // The field is set first so that DefaultSelection sees the new value. Its own
                    // notifications fire before the four raised below.
                    this.DefaultSelection();
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputSampleChecked);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputLoadSampleEnabled);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputPlateTypeEnabled);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputDefineSamplesEnabled);
                    
                }
            }
        }



        public bool IsInputNewSampleSelected
        {
            get { return this.isInputNewSampleSelected; }
            set
            {
                if (this.isInputNewSampleSelected != value)
                {
                    // Setting this flag leaves isInputLoadSampleSelected unchanged, since the two
                    // are separate fields. Notifications for both flags are raised so a view
                    // re-reads the pair.
                    this.isInputNewSampleSelected = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputPlateTypeEnabled);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputLoadSampleSelected);

                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputDefineSamplesEnabled);

                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputNewSampleSelected);
                }
            }
        }

        public bool IsInputLoadSampleSelected
        {
            get { return this.isInputLoadSampleSelected; }
            set
            {
                if (this.isInputLoadSampleSelected != value)
                {
                    // This setter also leaves the new-sample field unchanged, but it raises the
                    // new-sample name and every derived flag that reads the load mode.
                    this.isInputLoadSampleSelected = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputLoadSampleEnabled);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputPlateTypeEnabled);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputLoadSampleSelected);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputNewSampleSelected);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputDefineSamplesEnabled);
                    

                }
                
            }
        }

        public bool IsInputLoadSampleEnabled
        {
            // The result is true only when samples are checked and load mode is on. For example,
            // checked true with load false gives false.
            get { return this.IsInputSampleChecked && this.IsInputLoadSampleSelected; }
        }

	    public bool IsFileSelected
	    {
		    get { return isFileSelected; }
		    set
		    {
				if (isFileSelected != value)
				{
					isFileSelected = value;
					// A change of file selection also raises IsInputNewSampleSelected and
					// IsInputPlateTypeEnabled, because the latter is computed from IsFileSelected.
					OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsFileSelected);
					OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputNewSampleSelected);
					OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputPlateTypeEnabled);
				}
			}
	    }

        public bool IsInputPlateTypeEnabled
        {
            get
            {

               // This equals IsFileSelected || !IsInputLoadSampleEnabled. For example, no file
               // selected, samples checked and load mode on gives false; the same flags with a
               // file selected give true.
               return this.IsFileSelected ? true : !(this.IsInputSampleChecked && this.IsInputLoadSampleSelected) ? true : false;
            }
        }

        public bool IsInputDefineSamplesEnabled
        {
            // The result is false when no plate is selected or the selected plate's name equals
            // the localized select-input-plate label, the same label CheckValidation rejects.
            get { return (this.SelectedInputPlate != null && this.SelectedInputPlate.LabwareName != Labels.PlateSelection_SelectInputPlate_lbl) ? true : false; }
        }

        public IRalsatraObservableList<LabwareTO> InputPlate
        {
            get { return this.inputPlate; }
        }

        public LabwareTO SelectedInputPlate
        {
            get { return this.selectedInputPlate; }
            set
            {
                if (this.selectedInputPlate != value)
                {
                    this.selectedInputPlate = value;
                    // A plate with a null name, or a null selection, changes the current plate
                    // without being recorded in the history.
                    if (this.selectedInputPlate != null && this.selectedInputPlate.LabwareName != null)
                    {
                        this.PreviousSelectedInputPlates.Add(this.selectedInputPlate);
                    }
                    // These notifications tell views to re-read the properties that depend on the
                    // selected input plate, even though this setter changes no other field.
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.SelectedInputPlate);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputUseCoolingBlock);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputDefineSamplesEnabled);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsAutoDefineSamplesEnabled);
                }
            }
        }

        public RalsatraObservableList<LabwareTO> PreviousSelectedInputPlates
        {
            get { return this.previousSelectedInputPlates; }
        }

        public bool IsInputUseCoolingBlock
        {
            get { return this.isInputUseCoolingBlock; }
            set
            {
                if (this.isInputUseCoolingBlock != value)
                {
                    this.isInputUseCoolingBlock = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputUseCoolingBlock);
                }
            }
        }

        public bool IsInputUseCoolingBlockEnabled
        {
            get { return this.isInputUseCoolingBlockEnabled; }
            set
            {
                if (this.isInputUseCoolingBlockEnabled != value)
                {
                    this.isInputUseCoolingBlockEnabled = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputUseCoolingBlockEnabled);
                }
            }
        }
       
        #endregion

        #region Output Plates
        public bool IsNewOutputPlateSelected
        {
            get { return this.isNewOutputPlateSelected; }
            set
            {
                if (this.isNewOutputPlateSelected != value)
                {
                    this.isNewOutputPlateSelected = value;
                    // The new and existing output flags are separate fields, and each setter
                    // raises notifications for both, so the view refreshes the pair whichever one
                    // changes.
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsExistingOutputPlateSelected);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsNewOutputPlateSelected);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsOutputPlateTypeEnabled);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsLoadOutputPlateEnabled);
                }
            }
        }

        public bool IsExistingOutputPlateSelected
        {
            get { return this.isExistingOutputPlateSelected; }
            set
            {
                if (this.isExistingOutputPlateSelected != value)
                {
                    this.isExistingOutputPlateSelected = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsNewOutputPlateSelected);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsExistingOutputPlateSelected); 
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsOutputPlateTypeEnabled);
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsLoadOutputPlateEnabled);
                }
            }
        }

        public bool IsLoadOutputPlateEnabled
        {
            // The result depends only on IsNewOutputPlateSelected. For example, setting
            // IsExistingOutputPlateSelected to true while the new flag is still true leaves this
            // false.
            get { return !this.IsNewOutputPlateSelected; }
        }

        public bool IsOutputPlateTypeEnabled
        {
            // This is the same value as IsNewOutputPlateSelected.
            get { return this.IsNewOutputPlateSelected ? true : false; }
        }

        public IRalsatraObservableList<LabwareTO> OutputPlate
        {
            get { return this.outputPlate; }
        }

        public LabwareTO SelectedOutputPlate
        {
            get { return this.selectedOutputPlate; }
            set
            {
                // Without an equality check, every assignment raises the notification, even when
                // the same plate is assigned again. The notification name is
                // IsSelectedOutputPlate, the member name CheckValidation uses for the output-plate
                // result.
                this.selectedOutputPlate = value; 
                this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsSelectedOutputPlate);
            }
        }

        public RalsatraObservableList<LabwareTO> PreviousSelectedOutputPlates
        {
            get { return this.previousSelectedOutputPlates; }
        }

        public bool IsOutputUseCoolingBlock
        {
            get { return this.isOutputUseCoolingBlock; }
            set
            {
                if (this.isOutputUseCoolingBlock != value)
                {
                    this.isOutputUseCoolingBlock = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsOutputUseCoolingBlock);
                }
            }
        }

        public bool IsOutputUseCoolingBlockEnabled
        {
            get { return this.isOutputUseCoolingBlockEnabled; }
            set
            {
                if (this.isOutputUseCoolingBlockEnabled != value)
                {
                    this.isOutputUseCoolingBlockEnabled = value;
                    this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsOutputUseCoolingBlockEnabled);
                }
            }
        }

        /// <summary>
        /// The current sample list is left out of XML serialization, unlike SampleList, and it is a
        /// separate list instance.
        /// </summary>
        [XmlIgnore]
        public RalsatraObservableList<SampleTO> CurrentSampleList
        {
            get { return currentSamplelist; }
        }

	    public bool IsValidationRequired
	    {
			get { return this.isValidationRequired;}
			set {
				// Every assignment raises the notification, whether or not the value changed.
				this.isValidationRequired = value; 
				this.OnPropertyChanged(Resources.StringLiterals.IsValidationRequired);
			}
		}

		public bool IsAutoDefineSamples
		{
			get { return isAutoDefineSamples; }
			set
			{
				if (isAutoDefineSamples != value)
				{
					isAutoDefineSamples = value;
					OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsAutoDefineSamples);
				}
			}
		}

        #endregion

        #endregion
        #region Methods

        private void DefaultSelection()
        {
            // When samples become checked, new-sample mode is forced on, and its setter notifies
            // only if the flag was off. The load flag is not cleared.
            if (this.IsInputSampleChecked)
            {
                this.IsInputNewSampleSelected = true;
            }
            else
            {
                // When samples are unchecked, the field stays as it is, and only the notification
                // is raised so the view re-reads the new-sample flag.
                this.OnPropertyChanged(QIACubeHT.Resources.StringLiterals.IsInputNewSampleSelected);
            }
        }



        [SelfValidation]
        public void CheckValidation(ValidationResults results)
        {
           // The null checks short-circuit before LabwareId and LabwareName are read. The input
           // and output checks run independently, so up to two results are added; for example, a
           // null input plate with a valid output plate yields exactly one.
           if (this.SelectedInputPlate == null || this.SelectedInputPlate.LabwareId == null || this.SelectedInputPlate.LabwareName == Labels.PlateSelection_SelectInputPlate_lbl)
            {
                RalsatraMessageBase messageKey = new RalsatraMessage(MessageKeys.PlateSelection_InputPlate_NotSelected);
                // The result names SelectedInputPlate as the member at fault, with an empty tag
                // and no validator.
                ValidationResult result = new ValidationResult(messageKey, this, StringLiterals.SelectedInputPlate, string.Empty, null);
                results.AddResult(result);
            }

            // An output plate still carrying the select-output-plate label counts as not selected,
            // just like a null plate or a null id.
            if (this.SelectedOutputPlate == null || this.SelectedOutputPlate.LabwareId == null || this.SelectedOutputPlate.LabwareName == Labels.PlateSelection_SelectOutputPlate_lbl)
            {
                var messageKey = new RalsatraMessage(MessageKeys.PlateSelection_OutputPlate_NotSelected);
                // The result is keyed to IsSelectedOutputPlate, the name SelectedOutputPlate
                // raises, so a view can match it to that field.
                var result = new ValidationResult(messageKey, this, StringLiterals.IsSelectedOutputPlate, string.Empty, null);
                results.AddResult(result);
            }
        }

        /// <summary>
        /// Clones this object instance.
        /// </summary>
        public PlateSelectionTO DeepClone()
        {
            // This casts the base Clone result, so how deep the copy goes is decided by the base
            // class.
            return (PlateSelectionTO)Clone();
        }

        /// <summary>
        /// Clones the object without persistence information.
        /// </summary>
        public PlateSelectionTO DeepCloneWithoutPersistenceInformation()
        {
            // Like DeepClone, this casts the base class result, here from
            // CloneWithoutPersistenceInformation.
            return (PlateSelectionTO)CloneWithoutPersistenceInformation();
        }
        #endregion
    }
}
