using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using DraviTec.Common.ObjectModel.Calibration;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Foundation.ConsumablePreparationCheck;
using CommonMessageKeys = DraviTec.CoreApp.CommonDialogs.Resources.Messages;
using System.Configuration;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    /// <summary>
    /// Volume Transfer Object
    /// </summary>
    [HasSelfValidation]
    public class VolumeTO : ObjectModelBase
    {

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeTO"/> class.
        /// </summary>
        public VolumeTO()
        {
            // Accepts A or a, then X or x, up to two digits, an optional C, a month 01 to 12, a
            // day 01 to 31 and four digits. For example "AX01311234" matches: month 01, day 31,
            // then 1234. Month 13 or day 00 fails.
            NewFormat = new Regex("^[Aa]{1}[Xx]\\d{0,2}[Cc]{0,1}(0[1-9]{1}|1[0-2]{1})(0[1-9]|[12][0-9]|3[01])[0-9]{4}$");
            // Accepts AX in either case, up to two word characters, an optional C, then 0 followed
            // by exactly three digits from 1 to 9. For example "AX0123" matches, but "AX0103"
            // fails because 0 is not allowed after the leading 0.
            OldFormat = new Regex("^[Aa]{1}[Xx]\\w{0,2}[Cc]{0,1}0[1-9]{3}$");
            // Matches lower case only, so "AX…" never matches here. It needs a 0, then a digit 0
            // to 8, then one letter a to c, then the same month, day and four-digit tail as
            // NewFormat.
            MythicMachineFormat = new Regex("^[a]{1}[x]\\w{0,2}[c]{0,1}[0]{1}[0-8]{1}[a-c]{1}(0[1-9]{1}|1[012]{1})(0[1-9]|[12][0-9]|3[01])\\d{4}$");
            // Created once here. The setter is private, so bindings can rely on this list instance
            // for the object's whole lifetime.
            this.VolumeCalibrationValues = new RalsatraObservableList<VolumeCalibrationValue>();
            // Runs after the regexes are assigned because it copies one of them into
            // validPipettorRegularExpression. Calling it earlier would store null.
            GetConnectedInstrumentName();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Chooses the head-id pattern and its message once, at construction. A later change to the
        /// setting does not affect existing instances.
        /// </summary>
        private void GetConnectedInstrumentName()
        {
            // With the MYTHIC setting, OldFormat is used for ids containing the token. Any other
            // value uses NewFormat together with the QIAcube message.
            if (ConfigurationManager.AppSettings["CONNECTEDINSTRUEMNT"].Equals("MYTHIC"))
            {
                this.validPipettorRegularExpression = OldFormat;
                this.PipettorValidationMessage = CommonMessageKeys.MessageKeys.Calibration_Volume_PipettorId_Improper_OldFormat_msg;
            }

            else
            {
                this.validPipettorRegularExpression = NewFormat;
                this.PipettorValidationMessage = CommonMessageKeys.MessageKeys.Calibration_Volume_PipettorId_Improper_OldFormat_For_QIACube_msg;
            }
        }
        #endregion

        #region Attributes

        /// <summary>
        /// when executed self validation, validPipettorRegularExpression
        /// </summary>
        private readonly Regex NewFormat;
        private readonly Regex OldFormat;
        private readonly Regex MythicMachineFormat;
        private Regex validPipettorRegularExpression;
        /// <summary>
        /// PipettorHeadId
        /// </summary>
        private string pipettorHeadId;

        /// <summary>
        /// when executed self validation, PipettorValidationMessage
        /// </summary>
        private Ralsatra.ApplicationFramework.Internationalization.MessageKey pipettorValidationMessage;

        /// <summary>
        /// Volume Calibration Values List
        /// </summary>
        private IRalsatraObservableList<VolumeCalibrationValue> volumeCalibrationValues;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the target pipettor head identifier.
        /// </summary>
        /// <value>The target pipettor head identifier.</value>
        public string PipettorHeadId
        {
            get
            {
                return this.pipettorHeadId;
            }

            set
            {
                if (this.pipettorHeadId != value)
                {
                    this.pipettorHeadId = value;
                    this.OnPropertyChanged("PipettorHeadId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the pipettor head identifier validation message.
        /// </summary>
        /// <value>The attribute validation message.</value>
        public MessageKey PipettorValidationMessage
        {
            get
            {
                return this.pipettorValidationMessage;
            }

            set
            {
                if (this.pipettorValidationMessage != value)
                {
                    this.pipettorValidationMessage = value;
                    this.OnPropertyChanged("PipettorValidationMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the pipette static calibration value for each volume.
        /// </summary>
        public IRalsatraObservableList<VolumeCalibrationValue> VolumeCalibrationValues
        {
            get
            {
                return this.volumeCalibrationValues;
            }

            private set
            {
                this.volumeCalibrationValues = value;
            }
        }


        #endregion


        #region Clone

        /// <summary>
        /// Creates a new object that is a deep copy of the current instance.
        /// </summary>
        /// <returns>
        /// Returns a new object that is a copy of this instance.
        /// </returns>
        public VolumeTO DeepClone()
        {
            // The result is only as deep as the base Clone. The cast assumes that Clone returns a
            // VolumeTO.
            return (VolumeTO)this.Clone();
        }

        /// <summary>
        /// Deeps the clone without persistence information.
        /// </summary>
        /// <returns>
        /// Deep copy of current object without ID or RevisionNumber
        /// </returns>
        public VolumeTO DeepCloneWithoutPersistenceInformation()
        {
            // Same as DeepClone, but the copy is meant to carry no ID or RevisionNumber, so it can
            // be saved as a new record.
            return (VolumeTO)this.CloneWithoutPersistenceInformation();
        }
        #endregion


        /// <summary>
        /// Validates the specified validation results.
        /// </summary>
        /// <param name="validationResults">The validation results.</param>
        [SelfValidationAttribute]
        public void CheckSelfValidation(ValidationResults validationResults)
        {

            // A null id is never reported, and nothing is checked in HD emulation mode. Only
            // non-null ids outside emulation reach the format checks.
            if (this.PipettorHeadId != null && !RalsatraInstrumentOperatingMode.QiacubeHDEmulationMode)
            {
                // Ids that contain the token are checked against the instrument-chosen pattern.
                // All other ids are checked against MythicMachineFormat.
                if (this.pipettorHeadId.Contains(ConsumablePreparationCheckConstants.Token_String))
                {
                    if (string.IsNullOrEmpty(this.PipettorHeadId))
                    {
                        validationResults.AddResult(new ValidationResult(new RalsatraMessage(Resources.Messages.MessageKeys.Calibration_Volume_PipettorId_Empty_msg), this, "PipettorHeadId", string.Empty, null));
                    }
                    else if (!(this.validPipettorRegularExpression.IsMatch(this.PipettorHeadId)))
                    {
                        // Uses the message picked with the pattern, so the error text matches the
                        // format that was actually applied.
                        validationResults.AddResult(new ValidationResult(new RalsatraMessage(this.PipettorValidationMessage), this, "PipettorHeadId", string.Empty, null));
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(this.PipettorHeadId))
                    {
                        validationResults.AddResult(new ValidationResult(new RalsatraMessage(Resources.Messages.MessageKeys.Calibration_Volume_PipettorId_Empty_msg), this, "PipettorHeadId", string.Empty, null));
                    }
                    else if (!(MythicMachineFormat.IsMatch(this.PipettorHeadId)))
                    {
                        // Ids without the token always get the NewFormat message here, whichever
                        // instrument is configured.
                        validationResults.AddResult(new ValidationResult(new RalsatraMessage(Resources.Messages.MessageKeys.Calibration_Volume_PipettorId_Improper_NewFormat_msg), this, "PipettorHeadId", string.Empty, null));
                    }
                }
            }
        }
    }
}
