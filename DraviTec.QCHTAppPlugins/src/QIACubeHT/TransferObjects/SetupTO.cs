/*
 * Holds the setup data for a run: the chosen kit and its lot, material number and expiry date, the
 * sample type, pretreatment and run script picked from lists, the advanced options, and several
 * flags for the view. Each setter raises a property change notification only when the value
 * actually changes, except IsKitExpiryDateFocused. IsAdvancedOptionsUsed and RunScriptInfo are
 * computed in their getters, so the setters of the values they read also raise notifications under
 * their names. Two self-validation methods fill a ValidationResults collection.
 * CheckTextBoxValidation also checks the advanced options and hands those results to the
 * AdvancedOptions object itself.
 */
using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Ralsatra.ApplicationFramework.Foundation.Model;
using System;
using System.Linq;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects
{
    /// <summary>
    /// used to run  / attempt  to  Run
    /// Also it has attributs which are needed to Run  
    /// </summary>
    [Serializable]
    [HasSelfValidation]
    public class SetupTO : ObjectModelBase
    {
        #region Private Members

        /// <summary>
        /// Placeholder entry text. CheckTextBoxValidation compares SelectedSampleType,
        /// SelectedPretreatment and SelectedRunScript.Name against it and treats a match as no
        /// choice made, so list entries shown as a placeholder must carry exactly this text.
        /// </summary>
        private const string Select = "Select ...";
        private IRalsatraObservableList<string> availableKits;
        private string selectedUsedKit;
        private string kitLotNumber;
        private string materialNumber;
        private bool useAdvancedOptions;
        private DateTime? kitExpiryDate;
        private bool isKitInfoReadOnly;

        //RunScript Attributes
        private RalsatraObservableList<string> sampleType;
        private RalsatraObservableList<string> pretreatmentType;
        private RalsatraObservableList<Runscript> runScript;
        private string selectedPretreatment;
        private string selectedSampleType;
        private Runscript selectedRunScript;
        private AdvancedOptions advancedOptions;
        private IRalsatraObservableList<OptionalStep> optionalStep;
        private bool useTopElute;
        private bool userConfirmation;
        private RalsatraObservableList<int?> elutionSteps;

        private RalsatraObservableList<int?> noOfVacuumSteps;
        private decimal? stockconcentration;
        /// <summary>
        /// This is separate from AdvancedOptions.DefaultTotalElutionVolume. Only the
        /// AdvancedOptions value is range-checked in AdvancedOptionsValidation.
        /// </summary>
        private double? defaultTotalElutionVolume;
        [XmlIgnore] private bool isKitExpiryDateFocused;
        private string toolTipMessage;
        private bool isAdvancedOptionModified;
        private string sampleOutput;
        private string kitInformation;
        /// <summary>
        /// Set from outside this class. UsedComboBoxValidation reports the kit as not selected
        /// while this is false, even when a listed kit is chosen.
        /// </summary>
        private bool isKitConfigurationValid;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SetupTO()
        {
            // Every list is created once here and exposed only through get-only properties, so the
            // getters never return null and callers fill or clear these same instances instead of
            // replacing them.
            availableKits = new RalsatraObservableList<string>();
            sampleType = new RalsatraObservableList<string>();
            pretreatmentType = new RalsatraObservableList<string>();
            runScript = new RalsatraObservableList<Runscript>();
            optionalStep = new RalsatraObservableList<OptionalStep>();
            elutionSteps = new RalsatraObservableList<int?>();
            noOfVacuumSteps = new RalsatraObservableList<int?>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether is advanced option modified
        /// </summary>
        /// <value>
        /// A value indicating whether is advanced option modified.
        /// </value>
        public bool IsAdvancedOptionModified
        {
            get { return isAdvancedOptionModified; }
            set
            {
                // Notifies only on a real change, so assigning the current value again raises
                // nothing.
                if (isAdvancedOptionModified != value)
                {
                    isAdvancedOptionModified = value;
                    // The property name is passed as a string and must match the property exactly;
                    // renaming a property means updating every string like this one.
                    OnPropertyChanged("IsAdvancedOptionModified");
                }
            }
        }

        /// <summary>
        /// gets / sets SampleOutput
        /// </summary>
        public string SampleOutput
        {
            get { return sampleOutput; }
            set
            {
                if (sampleOutput != value)
                {
                    sampleOutput = value;
                    OnPropertyChanged("SampleOutput");
                }
            }
        }

        /// <summary>
        /// get / set KitInformation
        /// </summary>
        public string KitInformation
        {
            get { return kitInformation; }
            set
            {
                if (kitInformation != value)
                {
                    kitInformation = value;
                    OnPropertyChanged("KitInformation");
                }
            }
        }

        /// <summary>
        /// gets / sets DefaultTotalElutionVolume
        /// </summary>
        public double? DefaultTotalElutionVolume
        {
            get
            {
                return defaultTotalElutionVolume;
            }

            set
            {
                // The comparison uses nullable semantics: going from null to 0.0 counts as a
                // change and notifies, while null to null does not.
                if (defaultTotalElutionVolume != value)
                {
                    defaultTotalElutionVolume = value;
                    OnPropertyChanged("DefaultTotalElutionVolume");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the kit information is read only
        /// </summary>
        public bool IsKitInfoReadOnly
        {
            get { return isKitInfoReadOnly; }
            set
            {
                if (isKitInfoReadOnly != value)
                {
                    isKitInfoReadOnly = value;
                    OnPropertyChanged("IsKitInfoReadOnly");
                }
            }
        }

        /// <summary>
        /// Gets the kitt expiry date.
        /// </summary>
        public DateTime? KitExpiryDate
        {
            get
            {
                return kitExpiryDate;
            }

            set
            {
                // The comparison goes through the property getter, which returns the same field,
                // so it behaves like the other setters. Null versus a date counts as a change.
                if (KitExpiryDate != value)
                {
                    kitExpiryDate = value;
                    OnPropertyChanged("KitExpiryDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is kit expiry date focused.
        /// </summary>
        [XmlIgnore]
        public bool IsKitExpiryDateFocused
        {
            get
            {
                return this.isKitExpiryDateFocused;
            }

            set
            {
                // Unlike the other setters, this one raises the notification on every assignment,
                // even when the value is unchanged, so listeners also see repeated sets of the
                // same value.
                this.isKitExpiryDateFocused = value;
                this.OnPropertyChanged("IsKitExpiryDateFocused");
            }
        }

        /// <summary>
        /// Gets or sets the tool tip message.
        /// </summary>
        public string ToolTipMessage
        {
            get { return toolTipMessage; }
            set
            {
                if (toolTipMessage != value)
                {
                    toolTipMessage = value;
                    OnPropertyChanged("ToolTipMessage");
                }
            }
        }


        /// <summary>
        /// Gets the kit lot number.
        /// </summary>
        public string KitLotNumber
        {
            get
            {
                return kitLotNumber;
            }

            set
            {
                if (kitLotNumber != value)
                {
                    kitLotNumber = value;
                    OnPropertyChanged("KitLotNumber");
                }
            }
        }


        /// <summary>
        /// Gets/ Sets whether the AdvancedOption is Used or Not
        /// </summary>
        public bool UseAdvancedOptions
        {
            get
            {
                return useAdvancedOptions;
            }

            set
            {
                if (useAdvancedOptions != value)
                {
                    useAdvancedOptions = value;
                    // IsAdvancedOptionsUsed is also announced because its getter reads
                    // useAdvancedOptions and has no setter that could raise it.
                    this.OnPropertyChanged("UseAdvancedOptions");
                    this.OnPropertyChanged("IsAdvancedOptionsUsed");
                }
            }
        }

        /// <summary>
        /// Gets the IsAdvancedOptionsUsed
        /// </summary>
        public bool IsAdvancedOptionsUsed
        {
            get
            {
                // Example: with AdvancedOptions null, the result is just UseAdvancedOptions. With
                // AdvancedOptions set and AllowUserChange false, the result is false even when
                // UseAdvancedOptions is true. It is true only when both AllowUserChange and
                // UseAdvancedOptions are true.
                return this.AdvancedOptions != null ? this.AdvancedOptions.AllowUserChange && useAdvancedOptions : useAdvancedOptions;
            }
        }

        /// <summary>
        /// Gets the material number.
        /// </summary>
        public string MaterialNumber
        {
            get
            {
                return materialNumber;
            }

            set
            {
                if (materialNumber != value)
                {
                    materialNumber = value;
                    OnPropertyChanged("MaterialNumber");
                }
            }
        }
        /// <summary>
        /// Gets the kit type.
        /// </summary>
        public IRalsatraObservableList<string> AvailableKits
        {
            // UsedComboBoxValidation requires SelectedUsedKit to be an entry of this list, so
            // removing a kit here makes a previous selection of it fail validation.
            get { return availableKits; }
        }

        /// <summary>
        /// Gets the elution steps.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "AB : required for setupscreen")]
        public RalsatraObservableList<int?> ElutionSteps
        {
            get { return elutionSteps; }
        }

        /// <summary>
        /// Gets or sets the used kit.
        /// </summary>
        public string SelectedUsedKit
        {
            get
            {
                return selectedUsedKit;
            }

            set
            {
                if (selectedUsedKit != value)
                {
                    // No check against AvailableKits happens here; any string is stored, and
                    // UsedComboBoxValidation decides later whether it is acceptable.
                    selectedUsedKit = value;
                    OnPropertyChanged("SelectedUsedKit");
                }
            }
        }

        #region <Additional Element for Cube HT> RunScript Attributes

        /// <summary>
        /// gets / sets the SampleType
        /// </summary>
        public RalsatraObservableList<string> SampleType
        {
            get { return sampleType; }
        }

        /// <summary>
        /// gets / sets the PretreatmentType
        /// </summary>
        public RalsatraObservableList<string> PretreatmentType
        {
            get { return pretreatmentType; }
        }

        /// <summary>
        /// gets / sets the RunScript
        /// </summary>
        public RalsatraObservableList<Runscript> RunScript
        {
            get { return runScript; }
        }

        /// <summary>
        /// gets / sets the Selected RunScript
        /// </summary>
        public Runscript SelectedRunScript
        {
            get { return selectedRunScript; }
            set
            {
                if (selectedRunScript != value)
                {
                    selectedRunScript = value;
                    OnPropertyChanged("SelectedRunScript");
                    // RunScriptInfo is derived from the selected run script, so it is announced
                    // here as well.
                    this.OnPropertyChanged("RunScriptInfo");
                }
            }
        }

        /// <summary>
        /// Gets the run script info.
        /// </summary>
        public string RunScriptInfo
        {
            get
            {
                // Returns an empty string rather than null when no run script is selected.
                return this.SelectedRunScript != null ? this.SelectedRunScript.RunscriptInformation : string.Empty;
            }

        }
        /// <summary>
        /// gets / sets SelectedSampleType
        /// </summary>
        public string SelectedSampleType
        {
            get { return selectedSampleType; }
            set
            {
                if (selectedSampleType != value)
                {
                    selectedSampleType = value;
                    OnPropertyChanged("SelectedSampleType");
                }
            }
        }

        /// <summary>
        /// gets / sets Selected Pretreatment
        /// </summary>
        public string SelectedPretreatment
        {
            get { return selectedPretreatment; }
            set
            {
                if (selectedPretreatment != value)
                {
                    selectedPretreatment = value;
                    OnPropertyChanged("SelectedPretreatment");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the OptionalStep
        /// </summary>
        public IRalsatraObservableList<OptionalStep> OptionalStep
        {
            get { return optionalStep; }
        }

        /// <summary>
        /// Gets / sets Advanced Options
        /// </summary>
        public AdvancedOptions AdvancedOptions
        {
            get { return advancedOptions; }
            set
            {
                if (advancedOptions != value)
                {
                    advancedOptions = value;
                    OnPropertyChanged("AdvancedOptions");
                    // Replacing the AdvancedOptions instance can change IsAdvancedOptionsUsed,
                    // whose getter reads AllowUserChange from it.
                    this.OnPropertyChanged("IsAdvancedOptionsUsed");
                }
            }
        }

        /// <summary>
        /// Gets / Sets UseTopElute
        /// </summary>
        public bool UseTopElute
        {
            get
            {
                return useTopElute;
            }

            set
            {
                if (useTopElute != value)
                {
                    useTopElute = value;
                    OnPropertyChanged("UseTopElute");
                }
            }
        }


        /// <summary>
        /// Gets / Sets UserConfirmation
        /// </summary>
        public bool UserConfirmation
        {
            get
            {
                return userConfirmation;
            }

            set
            {
                if (userConfirmation != value)
                {
                    userConfirmation = value;
                    OnPropertyChanged("UserConfirmation");
                }
            }
        }


        /// <summary>
        /// Gets/ Sets StockConcentration
        /// </summary>
        public decimal? StockConcentration
        {
            get
            {
                return stockconcentration;
            }

            set
            {
                if (stockconcentration != value)
                {
                    stockconcentration = value;
                    OnPropertyChanged("StockConcentration");
                }
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether is kit configuration valid
        /// </summary>
        public bool IsKitConfigurationValid
        {
            get
            {
                return isKitConfigurationValid;
            }

            set
            {
                if (isKitConfigurationValid != value)
                {
                    isKitConfigurationValid = value;
                    OnPropertyChanged("IsKitConfigurationValid");
                }
            }
        }

        #endregion
        #endregion

        #region VALIDATIONS

        /// <summary>
        /// This Method will append the Validation Message to results.
        /// </summary>
        /// <param name="results">Returns the validation errors to Validate Method </param>
        [SelfValidation]
        public void CheckTextBoxValidation(Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults results)
        {
            RalsatraMessageBase sampleTypeMessage = null;
            RalsatraMessageBase pretreatmentTypeMessage = null;
            RalsatraMessageBase runScriptMessage = null;

            // Kit lot number checks run first and write into the same results collection as the
            // selection checks below.
            this.KitInformationTextBoxValidation(results);
            // A sample type that is null, empty or equal to the placeholder text gets an error.
            if (string.IsNullOrEmpty(this.SelectedSampleType) || this.SelectedSampleType == Select)
            {
                sampleTypeMessage = new RalsatraMessage(MessageKeys.Setup_Validation_SampleType);
                // The result names this object and the SelectedSampleType property, obtained from
                // the expression rather than a string, so the message is tied to that field.
                ValidationResult selectSampleTypeResult = new ValidationResult(sampleTypeMessage, this, PropertyHelper.GetPropertyName<SetupTO>(x => x.SelectedSampleType), string.Empty, null);
                results.AddResult(selectSampleTypeResult);
            }

            // Same rule as the sample type: null, empty or the placeholder counts as no
            // pretreatment chosen.
            if (string.IsNullOrEmpty(this.SelectedPretreatment) || this.SelectedPretreatment == Select)
            {
                pretreatmentTypeMessage = new RalsatraMessage(MessageKeys.Setup_Validation_Pretreatment);
                ValidationResult selectPretreatmentResult = new ValidationResult(pretreatmentTypeMessage, this, PropertyHelper.GetPropertyName<SetupTO>(x => x.SelectedPretreatment), string.Empty, null);
                results.AddResult(selectPretreatmentResult);
            }

            // A run script is missing either when none is selected or when the selected entry is
            // the placeholder, recognised by its Name.
            if (this.SelectedRunScript == null || (this.SelectedRunScript != null && this.SelectedRunScript.Name == Select))
            {
                runScriptMessage = new RalsatraMessage(MessageKeys.Setup_Validation_Runscript);
                ValidationResult selectRunScriptResult = new ValidationResult(runScriptMessage, this, PropertyHelper.GetPropertyName<SetupTO>(x => x.SelectedRunScript), string.Empty, null);
                results.AddResult(selectRunScriptResult);
            }

            // Advanced options are checked only when an instance is present. Their findings are
            // not added to results here: they are handed to the AdvancedOptions object, and the
            // returned message is not used by this method.
            if (this.AdvancedOptions != null)
            {
                this.AdvancedOptionsValidation();
            }
        }

        /// <summary>
        /// Checks total elution volume, vacuum intensity and vacuum time on AdvancedOptions in that
        /// order. A null value gets an "empty" message that quotes the default from
        /// SelectedRunScript.AdvancedOptions, or none while no run script with advanced options is
        /// selected (the page's placeholder has none). A value outside its range gets a range
        /// message with the bounds. The range check is inclusive: with a range of 50 to 200, 200
        /// passes and 250 fails.
        /// </summary>
        private RalsatraMessageBase AdvancedOptionsValidation()
        {
            // A fresh collection is built on every call, so SetExternalValidationResult receives
            // only this pass's findings, and an empty collection when all three values pass.
            ValidationResults advOptionResults = new ValidationResults();
            RalsatraMessageBase message = null;
            // Supplies the defaults quoted in the empty-value messages. It is null when no run
            // script is selected or the selected one has no advanced options.
            AdvancedOptions scriptOptions = this.SelectedRunScript != null ? this.SelectedRunScript.AdvancedOptions : null;

            // The three fields are checked independently, so one call can record up to three
            // results. Each field gets either an empty message or a range message, never both.
            if (this.AdvancedOptions.DefaultTotalElutionVolume == null)
            {
                // The default is boxed to object so that both branches of the conditional have one
                // type. The message gets a null argument when there is no script default to quote.
                message = new RalsatraMessage(MessageKeys.Setup_Validation_EmptyTotalElutionVolume, scriptOptions != null ? (object)scriptOptions.DefaultTotalElutionVolume : null);
                ValidationResult selectTotalElutionVolumeResult = new ValidationResult(message, this.AdvancedOptions, PropertyHelper.GetPropertyName<AdvancedOptions>(x => x.DefaultTotalElutionVolume), string.Empty, null);
                advOptionResults.AddResult(selectTotalElutionVolumeResult);
            }
            else if (this.AdvancedOptions.RangeTotalElutionVolume.Min > this.AdvancedOptions.DefaultTotalElutionVolume ||
                this.AdvancedOptions.RangeTotalElutionVolume.Max < this.AdvancedOptions.DefaultTotalElutionVolume)
            {
                // Lifted comparisons against a null bound yield false, so a missing Min or Max
                // never fails the value on its own side.
                message = new RalsatraMessage(MessageKeys.Setup_Validation_RangeTotalElutionVolume, this.AdvancedOptions.RangeTotalElutionVolume.Min.Value, this.AdvancedOptions.RangeTotalElutionVolume.Max.Value);
                ValidationResult selectTotalElutionVolumeResult = new ValidationResult(message, this.AdvancedOptions, PropertyHelper.GetPropertyName<AdvancedOptions>(x => x.DefaultTotalElutionVolume), string.Empty, null);
                advOptionResults.AddResult(selectTotalElutionVolumeResult);
            }

            if (this.AdvancedOptions.DefaultVacuumIntensity == null)
            {
                // Same pattern as the elution volume, for vacuum intensity, quoting the script's
                // default intensity.
                message = new RalsatraMessage(MessageKeys.Setup_Validation_EmptyVacuumIntensity, scriptOptions != null ? (object)scriptOptions.DefaultVacuumIntensity : null);
                ValidationResult selectTotalElutionVolumeResult = new ValidationResult(message, this.AdvancedOptions, PropertyHelper.GetPropertyName<AdvancedOptions>(x => x.DefaultVacuumIntensity), string.Empty, null);
                advOptionResults.AddResult(selectTotalElutionVolumeResult);
            }
            else if (this.AdvancedOptions.RangeVacuumIntensity.Min > this.AdvancedOptions.DefaultVacuumIntensity ||
               this.AdvancedOptions.RangeVacuumIntensity.Max < this.AdvancedOptions.DefaultVacuumIntensity)
            {
                // The bounds of the vacuum intensity range are passed into the range message.
                message = new RalsatraMessage(MessageKeys.Setup_Validation_RangeVacuumIntensity, this.AdvancedOptions.RangeVacuumIntensity.Min.Value, this.AdvancedOptions.RangeVacuumIntensity.Max.Value);
                ValidationResult selectTotalElutionVolumeResult = new ValidationResult(message, this.AdvancedOptions, PropertyHelper.GetPropertyName<AdvancedOptions>(x => x.DefaultVacuumIntensity), string.Empty, null);
                advOptionResults.AddResult(selectTotalElutionVolumeResult);
            }

            if (this.AdvancedOptions.DefaultVacuumTime == null)
            {
                // Same pattern again, for vacuum time, quoting the script's default vacuum time.
                message = new RalsatraMessage(MessageKeys.Setup_Validation_EmptyVacuumTime, scriptOptions != null ? (object)scriptOptions.DefaultVacuumTime : null);
                ValidationResult selectTotalElutionVolumeResult = new ValidationResult(message, this.AdvancedOptions, PropertyHelper.GetPropertyName<AdvancedOptions>(x => x.DefaultVacuumTime), string.Empty, null);
                advOptionResults.AddResult(selectTotalElutionVolumeResult);
            }
            else if (this.AdvancedOptions.RangeVacuumTime.Min > this.AdvancedOptions.DefaultVacuumTime ||
              this.AdvancedOptions.RangeVacuumTime.Max < this.AdvancedOptions.DefaultVacuumTime)
            {
                // The bounds of the vacuum time range are passed into the range message.
                message = new RalsatraMessage(MessageKeys.Setup_Validation_RangeVacuumTime, this.AdvancedOptions.RangeVacuumTime.Min.Value, this.AdvancedOptions.RangeVacuumTime.Max.Value);
                ValidationResult selectTotalElutionVolumeResult = new ValidationResult(message, this.AdvancedOptions, PropertyHelper.GetPropertyName<AdvancedOptions>(x => x.DefaultVacuumTime), string.Empty, null);
                advOptionResults.AddResult(selectTotalElutionVolumeResult);
            }

            // This object is passed as the source along with the collected results, so the
            // AdvancedOptions instance holds the outcome of this validation.
            this.AdvancedOptions.SetExternalValidationResult(this, advOptionResults);

            // Each failing check overwrites message, so the value returned is the last failure in
            // the order volume, intensity, time. For example, when both volume and time fail, the
            // time message is returned. It is null when all pass.
            return message;
        }

        private void KitInformationTextBoxValidation(ValidationResults results)
        {
            RalsatraMessageBase message = null;
            // An empty or null lot number is accepted. Otherwise at least 9 characters are
            // required: "12345" fails and "123456789" passes.
            if (!string.IsNullOrEmpty(this.KitLotNumber) && this.KitLotNumber.Length < 9)
            {
                message = new RalsatraMessage(MessageKeys.Setup_LengthValidation_KitLotNumber);
                ValidationResult selectResult = new ValidationResult(message, this, PropertyHelper.GetPropertyName<SetupTO>(x => x.KitLotNumber), string.Empty, null);
                results.AddResult(selectResult);
            }

            // The character check runs independently of the length check, so "1234A" gets both the
            // length message and the character message.
            if (!string.IsNullOrEmpty(this.KitLotNumber))
            {
                // char.IsNumber accepts any Unicode numeric character, such as superscript or
                // fraction characters, not only the ASCII digits 0 to 9.
                if (!this.KitLotNumber.ToCharArray().All(c => char.IsNumber(c)))
                {
                    message = new RalsatraMessage(MessageKeys.Setup_Validation_LettersOrCharactersNotAllowed);
                    ValidationResult selectResult = new ValidationResult(message, this, PropertyHelper.GetPropertyName<SetupTO>(x => x.KitLotNumber), string.Empty, null);
                    results.AddResult(selectResult);
                }
            }
        }

        /// <summary>
        /// Validates that an available and validly configured kit is selected.
        /// </summary>
        /// <param name="results">Receives the validation errors</param>
        [SelfValidation]
        public void UsedComboBoxValidation(Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults results)
        {
            // Fails when no kit is chosen, when the localized "select kit" label is still shown
            // (this is not the Select constant), when the chosen kit is not in AvailableKits, or
            // when IsKitConfigurationValid is false. The null test comes first, so Contains never
            // sees null.
            if (this.SelectedUsedKit == null || this.SelectedUsedKit == Labels.ReactionSetup_SelectKit_lbl || !this.AvailableKits.Contains(this.SelectedUsedKit) || !this.IsKitConfigurationValid)
            {
                RalsatraMessageBase message = new RalsatraMessage(MessageKeys.Setup_Validation_UsedKit_NotSelected);
                ValidationResult selectKitResult = new ValidationResult(message, this, PropertyHelper.GetPropertyName<SetupTO>(x => x.SelectedUsedKit), string.Empty, null);
                results.AddResult(selectKitResult);
            }
        }



        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns></returns>
        public SetupTO DeepClone()
        {
            // Casts the result of the base class Clone to this type. How deep the copy goes is
            // decided by that base method.
            return (SetupTO)this.Clone();
        }

        /// <summary>
        /// DeepCloneWithoutPersistenceInformation.
        /// </summary>
        /// <returns>SetupTO instance.</returns>
        public SetupTO DeepCloneWithoutPersistenceInformation()
        {
            // Same as DeepClone, but built on the base method that leaves out persistence
            // information.
            return (SetupTO)this.CloneWithoutPersistenceInformation();
        }
        #endregion
    }
}
