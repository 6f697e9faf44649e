/*
 * Holds the state of one tube position, such as its liquid, volumes, position, load and check
 * flags, labels and a list of further tubes, as properties that notify on change, and checks them
 * during Enterprise Library self-validation. Setters store a value and call OnPropertyChanged only
 * when it differs. The DetectedLiquidVolume setter also notifies DetectedVolume, the formatted
 * text view of the same number. LiquidVolume is read back rounded up. ValidateLoadCheck picks its
 * rules from the WorktableType app setting: "QCHT" checks loading only, while "Worktable" checks
 * loading plus the volume flags. Startup or any other setting adds nothing.
 */
namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    #region NameSpaces

    using System;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Controls.Resources;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;

    #endregion

    /// <summary>
    /// Worktable tube TO.
    /// </summary>
    [HasSelfValidation]
    public class TubeTO : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// Contains IsLoaded.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// Contains IsVolumeCheck.
        /// </summary>
        private bool isVolumeCheck;

        /// <summary>
        /// Contains IsEmptyVolume.
        /// </summary>
        private bool isEmptyVolume = true;

        /// <summary>
        /// Contains IsTubeCalibrated.
        /// </summary>
        private bool isTubeCalibrated;

        /// <summary>
        /// Contains Liquid.
        /// </summary>
        private Liquid liquidMaster;

        /// <summary>
        /// Contains Position.
        /// </summary>
        private Position position;

        /// <summary>
        /// Contains Capacity.
        /// </summary>
        private double capacity;

        /// <summary>
        /// Contains TubeDiameter.
        /// </summary>
        private double tubeDiameter;

        /// <summary>
        /// Contains DeadVolume.
        /// </summary>
        private double deadVolume;

        /// <summary>
        /// Contains LiquidVolume.
        /// </summary>
        private double liquidVolume;

        /// <summary>
        /// Contains Name.
        /// </summary>
        private string name;

        /// <summary>
        /// Contains AdapterName.
        /// </summary>
        private string adapterName;

        /// <summary>
        /// Contains TubeID.
        /// </summary>
        private string tubeID;

        /// <summary>
        /// Contains IsInputOutputTube.
        /// </summary>
        private bool isInputOutputTube;

        /// <summary>
        /// Contains SelectedTube.
        /// </summary>
        private TubeTO selectedTube;

        /// <summary>
        /// Contains DetectedLiquidVolume.
        /// </summary>
        private double detectedLiquidVolume;

        /// <summary>
        /// Contains TubeList.
        /// </summary>
        private RalsatraObservableList<TubeTO> tubeList;

        /// <summary>
        /// Contains Color.
        /// </summary>
        private string color;

        /// <summary>
        /// Contains Type.
        /// </summary>
        private string type;

        /// <summary>
        /// Contains HumanReadableLiquidType.
        /// </summary>
        private string humanReadableLiquidType;

        #endregion Fields
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TubeTO"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "No need to change.")]
        public TubeTO()
        {
            // The list is created here and TubeList has no setter, so after construction it is
            // never null and only its contents can change.
            this.tubeList = new RalsatraObservableList<TubeTO>();
        }

        #endregion Constructors
        #region Public Properties

        /// <summary>
        /// Gets Detected Liquid Volume.
        /// </summary>
        public string DetectedVolume
        {
            // Rounds the detected volume up before formatting, so 12.3 becomes 13 and 12.0 stays
            // 12. The layout comes from the Labels resource and uses the current culture.
            get { return StringFormatter.Format(CultureInfo.CurrentCulture, Labels.MixOrReagentBlockLiqiudVolume, Math.Ceiling(this.DetectedLiquidVolume)); }
        }

        /// <summary>
        /// Gets/sets Detected Liquid Volume.
        /// </summary>
        public double DetectedLiquidVolume
        {
            get { return this.detectedLiquidVolume; }
            set
            {
                if (this.detectedLiquidVolume != value)
                {
                    this.detectedLiquidVolume = value;
                    // DetectedVolume has no setter and no field of its own. Notifying it here is
                    // the only way a binding to the formatted text learns that the underlying
                    // number changed.
                    this.OnPropertyChanged("DetectedLiquidVolume");
                    this.OnPropertyChanged("DetectedVolume");
                }
            }
        }

        /// <summary>
        /// Gets/sets Name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                // As in every setter here, an unchanged value makes no OnPropertyChanged call.
                // Strings compare by content with != here, so assigning an equal string does
                // nothing.
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets/sets AdapterName.
        /// </summary>
        public string AdapterName
        {
            get { return this.adapterName; }
            set
            {
                if (this.adapterName != value)
                {
                    this.adapterName = value;
                    this.OnPropertyChanged("AdapterName");
                }
            }
        }

        /// <summary>
        /// Gets/sets TubeID.
        /// </summary>
        public string TubeID
        {
            get { return this.tubeID; }
            set
            {
                if (this.tubeID != value)
                {
                    this.tubeID = value;
                    this.OnPropertyChanged("TubeID");
                }
            }
        }

        /// <summary>
        /// Gets/sets SelectedTube.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "No need to change.")]
        public TubeTO SelectedTube
        {
            get { return this.selectedTube; }
            set
            {
                // A null assignment is ignored, so once a tube is selected this setter cannot
                // clear it back to null.
                if (value != null && this.selectedTube != value)
                {
                    this.selectedTube = value;
                    this.OnPropertyChanged("SelectedTube");
                }
            }
        }

        /// <summary>
        /// Gets/sets IsTubeCalibrated.
        /// </summary>
        public bool IsTubeCalibrated
        {
            get { return this.isTubeCalibrated; }
            set
            {
                if (this.isTubeCalibrated != value)
                {
                    this.isTubeCalibrated = value;
                    this.OnPropertyChanged("IsTubeCalibrated");
                }
            }
        }

        /// <summary>
        /// Gets/sets DeadVolume.
        /// </summary>
        public double DeadVolume
        {
            get { return this.deadVolume; }
            set
            {
                if (this.deadVolume != value)
                {
                    this.deadVolume = value;
                    this.OnPropertyChanged("DeadVolume");
                }
            }
        }

        /// <summary>
        /// Gets/sets LiquidVolume.
        /// </summary>
        public double LiquidVolume
        {
            // The getter returns the ceiling of the stored value, while the setter compares and
            // stores the raw value. Example: setting 4.2 reads back as 5. Setting 4.7 afterwards
            // still notifies, because 4.2 != 4.7, yet the value read is still 5.
            get { return Math.Ceiling(this.liquidVolume); }
            set
            {
                if (this.liquidVolume != value)
                {
                    this.liquidVolume = value;
                    this.OnPropertyChanged("LiquidVolume");
                }
            }
        }

        /// <summary>
        /// Gets/sets Liquid.
        /// </summary>
        public Liquid Liquid
        {
            get { return this.liquidMaster; }
            set
            {
                if (this.liquidMaster != value)
                {
                    this.liquidMaster = value;
                    this.OnPropertyChanged("Liquid");
                }
            }
        }

        /// <summary>
        /// Gets/sets Position.
        /// </summary>
        public Position Position
        {
            get { return this.position; }
            set
            {
                if (this.position != value)
                {
                    this.position = value;
                    this.OnPropertyChanged("Position");
                }
            }
        }

        /// <summary>
        /// Gets/sets Capacity.
        /// </summary>
        public double Capacity
        {
            get { return this.capacity; }
            set
            {
                if (this.capacity != value)
                {
                    this.capacity = value;
                    this.OnPropertyChanged("Capacity");
                }
            }
        }

        /// <summary>
        /// Gets/sets Color.
        /// </summary>
        public string Color
        {
            get { return this.color; }
            set
            {
                if (this.color != value)
                {
                    this.color = value;
                    this.OnPropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// Gets/sets Type.
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set
            {
                if (this.type != value)
                {
                    this.type = value;
                    this.OnPropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// Gets/sets HumanReadableLiquidType.
        /// </summary>
        public string HumanReadableLiquidType
        {
            get { return this.humanReadableLiquidType; }
            set
            {
                if (this.humanReadableLiquidType != value)
                {
                    this.humanReadableLiquidType = value;
                    this.OnPropertyChanged("HumanReadableLiquidType");
                }
            }
        }

        #region Deck Layout Elements

        /// <summary>
        /// Gets TubeList.
        /// </summary>
        public RalsatraObservableList<TubeTO> TubeList
        {
            // Read-only reference to the list created in the constructor; callers add and remove
            // items on it rather than replacing it.
            get { return this.tubeList; }
        }

        /// <summary>
        /// Gets/sets TubeDiameter.
        /// </summary>
        public double TubeDiameter
        {
            get { return this.tubeDiameter; }
            set
            {
                if (this.tubeDiameter != value)
                {
                    this.tubeDiameter = value;
                    this.OnPropertyChanged("TubeDiameter");
                }
            }
        }

        /// <summary>
        /// Gets/sets IsVolumeCheck.
        /// </summary>
        public bool IsVolumeCheck
        {
            get { return this.isVolumeCheck; }
            set
            {
                if (this.isVolumeCheck != value)
                {
                    this.isVolumeCheck = value;
                    this.OnPropertyChanged("IsVolumeCheck");
                }
            }
        }

        /// <summary>
        /// Gets/sets IsEmptyVolume.
        /// </summary>
        public bool IsEmptyVolume
        {
            // The backing field starts as true, so the insufficient-volume check in
            // ValidateLoadCheck cannot fire until something sets IsEmptyVolume to false.
            get { return this.isEmptyVolume; }
            set
            {
                if (this.isEmptyVolume != value)
                {
                    this.isEmptyVolume = value;
                    this.OnPropertyChanged("IsEmptyVolume");
                }
            }
        }

        /// <summary>
        /// Gets/sets IsLoaded.
        /// </summary>
        public bool IsLoaded
        {
            get { return this.isLoaded; }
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
        /// Gets/sets IsInputOutputTube.
        /// </summary>
        public bool IsInputOutputTube
        {
            get { return this.isInputOutputTube; }
            set
            {
                if (this.isInputOutputTube != value)
                {
                    this.isInputOutputTube = value;
                    this.OnPropertyChanged("IsInputOutputTube");
                }
            }
        }

        #endregion Deck Layout Elements
        #endregion Public Properties
        #region Validations

        /// <summary>
        /// Validates LoadCheck.
        /// </summary>
        /// <param name="results">Holds validation results.</param>
        [SelfValidation]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "No need to change.")]
        public void ValidateLoadCheck(ValidationResults results)
        {
            // While StartUp.IsStartUp is true no check runs, so unloaded tubes raise nothing at
            // that point.
            if (StartUp.IsStartUp)
            {
                return;
            }
            // Only the exact, case-sensitive value "QCHT" enters this block; a missing key yields
            // null and matches neither block.
            if (ConfigurationManager.AppSettings["WorktableType"] == "QCHT")
            {
                // The two branches split unloaded tubes by IsInputOutputTube. A loaded tube falls
                // through both, and in QCHT mode no volume check follows. This branch names the
                // tube by its liquid's name.
                if (!this.IsLoaded && !this.IsInputOutputTube)
                {
                    ValidationResult result = new ValidationResult(
                       new RalsatraMessage(ErrorMessages.MessageKeys.QCHTWorktable_LoadReagent_msg, this.Liquid.Name), this, "IsLoaded", null, null);
                    results.AddResult(result);
                }

                else if (!this.IsLoaded && this.IsInputOutputTube)
                {
                    // Input/output tubes are named by joining Name and AdapterName with " with ",
                    // so a tube "T1" on adapter "A2" gives "T1 with A2". A null part is joined as
                    // empty text.
                    ValidationResult result = new ValidationResult(
                       new RalsatraMessage(ErrorMessages.MessageKeys.QCHT_Worktable_Plate_LoadInputPlateType_msg, this.Name + " with " + this.AdapterName), this, "IsLoaded", null, null);
                    results.AddResult(result);
                }
            }

            // A separate if rather than an else; only one of the two string comparisons can match
            // a given setting.
            if (ConfigurationManager.AppSettings["WorktableType"] == "Worktable")
            {
                // An unloaded, non-I/O tube is reported only when it has a Liquid with a non-null
                // Name. If either is null the condition is false, and the else-if below also fails
                // because IsInputOutputTube is false, so nothing is reported.
                if (!this.IsLoaded && this.Liquid != null && this.Liquid.Name != null && !this.IsInputOutputTube)
                {
                    ValidationResult result = new ValidationResult(
                        new RalsatraMessage(ErrorMessages.MessageKeys.MasterMix_LoadLiquid_msg, this.Liquid.Name), this, "IsLoaded", null, null);
                    results.AddResult(result);
                }
                else if (!this.IsLoaded && this.IsInputOutputTube)
                {
                    // Unlike the QCHT branch, this message takes only the tube's Name, not the
                    // adapter.
                    ValidationResult result = new ValidationResult(
                        new RalsatraMessage(ErrorMessages.MessageKeys.WorktablePlate_LoadTube_msg, this.Name), this, "IsLoaded", null, null);
                    results.AddResult(result);
                }

                // Runs whether or not the tube is loaded, so one tube can get both a load result
                // and a volume result. It fires only when IsVolumeCheck is false and IsEmptyVolume
                // has been set to false; with the field's default of true it stays silent.
                if (!this.IsVolumeCheck && !this.IsEmptyVolume)
                {
                    // The message names the liquid when one is set and otherwise falls back to the
                    // tube's Name. The result is reported under "IsVolumeCheck" rather than
                    // "IsLoaded".
                    ValidationResult result = new ValidationResult(
                        new RalsatraMessage(ErrorMessages.MessageKeys.WorkTable_InsufficientVolume_val, this.Liquid != null ? this.Liquid.Name : this.Name), this, "IsVolumeCheck", null, null);
                    results.AddResult(result);
                }
            }
        }

        #endregion
    }
}
