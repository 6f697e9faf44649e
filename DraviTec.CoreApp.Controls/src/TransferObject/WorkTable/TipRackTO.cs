/*
 * Holds one tip rack's state as bindable properties and checks, through Enterprise Library
 * self-validation, whether the rack can be used. Most setters raise PropertyChanged only when the
 * value really changes. ValidateLoadCheck reads the ApplicationName app setting and picks one of
 * two rule sets. Within each set, ValidationCheck chooses which checks run. The method adds
 * messages to the results and also writes IsLoadedEnabled, so the counts and flags should be set
 * before validation and IsLoadedEnabled read afterwards.
 */
namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using static DraviTec.CoreApp.Controls.Resources.ErrorMessages;
    using System.Configuration;

    /// <summary>
    /// This attribute makes the validator look for methods marked SelfValidation and run them,
    /// which here is ValidateLoadCheck.
    /// </summary>
    [HasSelfValidation]
    public class TipRackTO : ObjectModelBase
    {
        private bool isLoaded;
        private int requiredTipCount;
        private int availableTipCount;
        private int requiredTipsForSampleTransfer;
        private string tipRackId;
        private string tipId;
        private string tipName;
        private string name;
        private bool isLoadedEnabled;
        /// <summary>
        /// Selects which group of checks ValidateLoadCheck runs for the active application setting.
        /// </summary>
        private bool validationCheck;
        private bool isSameTipTypePlanned;
        /// <summary>
        /// Assigned only in the constructor through the private setter, so the list reference stays
        /// fixed and only its contents change.
        /// </summary>
        private RalsatraObservableList<PositionTO> positions;
        private double capacity;

        /// <summary>
        /// Positions starts as an empty list, so a new instance never has a null list. The field is
        /// already false when ValidationCheck is assigned, so that assignment raises no
        /// notification.
        /// </summary>
        public TipRackTO() : base()
        {
            this.Positions = new RalsatraObservableList<PositionTO>();
            this.ValidationCheck = false;
        }
        public string TipRackId
        {
            get
            {
                return this.tipRackId;
            }
            set
            {
                // The equality guard keeps bindings from refreshing when the same value is
                // assigned again. String != compares text, not references.
                if (this.tipRackId != value)
                {
                    this.tipRackId = value;
                    this.OnPropertyChanged("TipRackId");
                }
            }
        }

        public bool ValidationCheck
        {
            get
            {
                return this.validationCheck;
            }
            set
            {
                if (this.validationCheck != value)
                {
                    this.validationCheck = value;
                    this.OnPropertyChanged("ValidationCheck");
                }
            }
        }

        /// <summary>
        /// Read only in the QCHT rules with ValidationCheck false. There it suppresses the load
        /// message unless the rack also has no tips left.
        /// </summary>
        public bool IsSameTipTypePlanned
        {
            get
            {
                return this.isSameTipTypePlanned;
            }
            set
            {
                if (this.isSameTipTypePlanned != value)
                {
                    this.isSameTipTypePlanned = value;
                    this.OnPropertyChanged("IsSameTipTypePlanned");
                }
            }
        }

        public string TipId
        {
            get
            {
                return this.tipId;
            }
            set
            {
                if (this.tipId != value)
                {
                    this.tipId = value;
                    this.OnPropertyChanged("TipId");
                }
            }
        }

        public string TipName
        {
            get
            {
                return this.tipName;
            }
            set
            {
                if (this.tipName != value)
                {
                    this.tipName = value;
                    this.OnPropertyChanged("TipName");
                }
            }
        }

        /// <summary>
        /// Used only by the QC_HT rules with ValidationCheck false, as the threshold and as the
        /// number shown in the message.
        /// </summary>
        public int RequiredTipsForSampleTransfer
        {
            get
            {
                return this.requiredTipsForSampleTransfer;
            }

            set
            {
                if (this.requiredTipsForSampleTransfer != value)
                {
                    this.requiredTipsForSampleTransfer = value;
                    this.OnPropertyChanged("RequiredTipsForSampleTransfer");
                }
            }
        }

        /// <summary>
        /// Compared with AvailableTipCount only when ValidationCheck is true, in both application
        /// rule sets.
        /// </summary>
        public int RequiredTipCount
        {
            get
            {
                return this.requiredTipCount;
            }

            set
            {
                if (this.requiredTipCount != value)
                {
                    this.requiredTipCount = value;
                    this.OnPropertyChanged("RequiredTipCount");
                }
            }
        }

        public int AvailableTipCount
        {
            get
            {
                return this.availableTipCount;
            }

            set
            {
                if (this.availableTipCount != value)
                {
                    this.availableTipCount = value;
                    this.OnPropertyChanged("AvailableTipCount");
                }
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// ValidateLoadCheck writes this property, so running validation can itself raise
        /// PropertyChanged for it.
        /// </summary>
        public bool IsLoadedEnabled
        {
            get
            {
                return this.isLoadedEnabled;
            }
            set
            {
                if (this.isLoadedEnabled != value)
                {
                    this.isLoadedEnabled = value;
                    this.OnPropertyChanged("IsLoadedEnabled");
                }
            }
        }

        public RalsatraObservableList<PositionTO> Positions
        {
            get
            {
                return this.positions;
            }
            private set
            {
                this.positions = value;
            }
        }

        public bool IsLoaded
        {
            get
            {
                return this.isLoaded;
            }
            set
            {
                if (this.isLoaded != value)
                {
                    this.isLoaded = value;
                    this.OnPropertyChanged("IsLoaded");
                }
            }
        }

        /// <summary>
        /// Unlike the other scalar properties, this setter raises no change notification, so bound
        /// views do not see updates.
        /// </summary>
        public double Capacity
        {
            get
            {
                return this.capacity;
            }
            set
            {
                this.capacity = value;
            }
        }

        /// <summary>
        /// The cast assumes the base Clone returns a TipRackTO. The base class decides how deep the
        /// copy goes.
        /// </summary>
        public TipRackTO DeepClone()
        {
            return ((TipRackTO)base.Clone());
        }

        /// <summary>
        /// Same cast as DeepClone, over the base clone that leaves out persistence information.
        /// </summary>
        public TipRackTO DeepCloneWithoutPersistenceInformation()
        {
            return ((TipRackTO)base.CloneWithoutPersistenceInformation());
        }

        /// <summary>
        /// Adds failures to results rather than throwing. Its checks depend on the ApplicationName
        /// app setting, ValidationCheck and the tip counts.
        /// </summary>
        [SelfValidation]
        public void ValidateLoadCheck(ValidationResults results)
        {
            // The setting is read on every call and must match exactly. If the key is absent,
            // AppSettings returns null, neither branch runs, no results are added and
            // IsLoadedEnabled keeps its value.
            if (ConfigurationManager.AppSettings["ApplicationName"] == "QCHT")
            {
                // In this branch the checks are independent, so one call can add more than one
                // result.
                if (!this.ValidationCheck)
                {
                    if (this.AvailableTipCount < 1)
                    {
                        RalsatraMessageBase message = new RalsatraMessage(MessageKeys.TipRack_ZeroAvailableTip_msg);
                        ValidationResult newValidationResult = new ValidationResult(message, this, "AvailableTipCount", null, null);
                        results.AddResult(newValidationResult);
                    }

                    // Example: not loaded, same tip type planned and 5 tips available adds no load
                    // message. The same case with 0 tips available adds both the zero-tip message
                    // and the load message.
                    if (!this.IsLoaded && !this.IsSameTipTypePlanned)
                    {
                        RalsatraMessageBase message = new RalsatraMessage(MessageKeys.TipRack_LoadTip_msg, this.TipName);
                        ValidationResult newValidationResult = new ValidationResult(message, this, "IsLoaded", null, null);
                        results.AddResult(newValidationResult);
                    }
                    else if (!this.IsLoaded && this.IsSameTipTypePlanned && this.AvailableTipCount < 1)
                    {
                        RalsatraMessageBase message = new RalsatraMessage(MessageKeys.TipRack_LoadTip_msg, this.TipName);
                        ValidationResult newValidationResult = new ValidationResult(message, this, "IsLoaded", null, null);
                        results.AddResult(newValidationResult);
                    }
                }
                else
                {
                    // The loaded check and the count check below run independently.
                    // IsLoadedEnabled reflects only the count comparison, whatever IsLoaded is.
                    if (!this.IsLoaded)
                    {
                        RalsatraMessageBase message = new RalsatraMessage(MessageKeys.TipRack_LoadTip_msg, this.TipName);
                        ValidationResult newValidationResult = new ValidationResult(message, this, "IsLoaded", null, null);
                        results.AddResult(newValidationResult);
                    }

                    // Example: 10 available against 12 required adds the message and disables
                    // loading. With 12 available, loading is enabled.
                    if (this.AvailableTipCount < this.RequiredTipCount)
                    {
                        RalsatraMessageBase message = new RalsatraMessage(MessageKeys.TipRack_LessAvailableTip_msg);
                        ValidationResult newValidationResult = new ValidationResult(message, this, "AvailableTipCount", null, null);
                        this.IsLoadedEnabled = false;
                        results.AddResult(newValidationResult);
                    }
                    else
                    {
                        this.IsLoadedEnabled = true;
                    }
                }
            }

            // This rule set returns after the first failure, so it adds at most one result per
            // call.
            if (ConfigurationManager.AppSettings["ApplicationName"] == "QC_HT")
            {
                if (this.ValidationCheck)
                {
                    // The fixed minimum of 8 is checked before the required count. With 6
                    // available and 4 required, this check fails and the required-count check
                    // never runs.
                    if (this.AvailableTipCount < 8)
                    {
                        RalsatraMessageBase message = new RalsatraMessage(MessageKeys.TipRack_LessAvailableTip_msg);
                        ValidationResult newValidationResult = new ValidationResult(message, this, "AvailableTipCount", null, null);
                        this.IsLoadedEnabled = false;
                        results.AddResult(newValidationResult);
                        return;
                    }

                    // Reached only with 8 or more available tips. Example: 10 available against 12
                    // required disables loading.
                    if (this.AvailableTipCount < this.RequiredTipCount)
                    {
                        RalsatraMessageBase message = new RalsatraMessage(MessageKeys.TipRack_LessAvailableTip_msg);
                        ValidationResult newValidationResult = new ValidationResult(message, this, "AvailableTipCount", null, null);
                        this.IsLoadedEnabled = false;
                        results.AddResult(newValidationResult);
                        return;
                    }

                    this.IsLoadedEnabled = true;
                }
                else
                {
                    // Same minimum of 8 as the checked branch, but it reports its own message key.
                    if (this.AvailableTipCount < 8)
                    {
                        RalsatraMessageBase message = new RalsatraMessage(MessageKeys.QCHT_TipRack_AvailableTip_LessThan8_msg);
                        ValidationResult newValidationResult = new ValidationResult(message, this, "AvailableTipCount", null, null);
                        this.IsLoadedEnabled = false;
                        results.AddResult(newValidationResult);
                        return;
                    }
                    else if (this.AvailableTipCount > 0 && this.AvailableTipCount < this.RequiredTipsForSampleTransfer)
                    {
                        RalsatraMessageBase message = new RalsatraMessage(MessageKeys.QCHT_TipRack_LessAvailableTip_msg, this.RequiredTipsForSampleTransfer);
                        ValidationResult newValidationResult = new ValidationResult(message, this, "AvailableTipCount", null, null);
                        results.AddResult(newValidationResult);
                        return;
                    }

                    // Reached only when every check in this branch passed.
                    this.IsLoadedEnabled = true;
                }
            }
        }
    }
}
