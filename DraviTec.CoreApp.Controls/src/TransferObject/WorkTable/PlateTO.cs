/*
 * Holds the description of one plate on the worktable for binding and validation: its identifiers,
 * socket type, liquid, shape, adapter placement, socket extensions and origin, plus its wells and
 * the adapters it fits. Most setters raise a change notification through the base
 * OnPropertyChanged only when the value differs; PlateId, Name and IsCoolingBlockSupported notify
 * on every set; Shape, OriginX and OriginY never notify. The class carries the validation
 * library's self-validation attributes, so validating a plate runs ValidateLoadCheck. That method
 * reads the HardwareType app setting and reports an unloaded plate against IsLoaded when that
 * hardware requires this plate to be loaded.
 */
using System.Collections.Generic;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using static DraviTec.CoreApp.Controls.Resources.ErrorMessages;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.ObjectModel.DataType;

namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    [HasSelfValidation]
    public class PlateTO : ObjectModelBase
    {
        #region Private Variables

        private string _plateId;
        private string _name;
        private bool _isLoaded;
        private Liquid _liquid;
        private SocketType _plateType;
        private string _shape;
        private string _adapterName;
        private bool _isCoolingBlockSupported;
        private int _socketExtensionX;
        private int _socketExtensionY;
        private bool _isInputOutputAdapterPlate;

        #endregion Private Variables

        #region Constructor

        public PlateTO()
        {
            // Runs on every construction, before the collections are created; it takes no
            // arguments and nothing is kept from it, so any effect lies in state held by
            // IntakeAndExoticPlateConfiguration.
            IntakeAndExoticPlateConfiguration.LoadPlateConfigSection();
            // Both lists are created here and have private setters, so they are never null after
            // construction and callers fill them in place.
            CompatibleAdapter = new List<AdapterTO>();
            Wells = new RalsatraObservableList<LiquidContainerTO>();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the wells.
        /// </summary>
        public RalsatraObservableList<LiquidContainerTO> Wells { get; private set; }

        /// <summary>
        /// Under HT300 this flag decides whether the input and output plate messages in
        /// ValidateLoadCheck name the adapter as well as the plate.
        /// </summary>
        public bool IsInputOutputAdapterPlate
        {
            get { return _isInputOutputAdapterPlate; }
            set
            {
                if (_isInputOutputAdapterPlate != value)
                {
                    _isInputOutputAdapterPlate = value;
                    OnPropertyChanged("IsInputOutputAdapterPlate");
                }
            }
        }

        /// <summary>
        /// Every result ValidateLoadCheck adds is attached to this property, and each one is raised
        /// only while it is false.
        /// </summary>
        public bool IsLoaded
        {
            get { return _isLoaded; }
            set
            {
                if (_isLoaded != value)
                {
                    _isLoaded = value;
                    OnPropertyChanged("IsLoaded");
                }
            }
        }

        /// <summary>
        /// Under HT300 only the FilterHolder, InputPlate and OutputPlate types are checked for
        /// loading; other types never produce a result.
        /// </summary>
        public SocketType PlateType
        {
            get { return _plateType; }
            set
            {
                if (_plateType != value)
                {
                    _plateType = value;
                    OnPropertyChanged("PlateType");
                }
            }
        }

        /// <summary>
        /// [QC100,HT100] 1)Wells: round bottom - rounded, corners, columns - rectangle 2) Troughs: columns - rectangle 3)To determine container for displaying
        /// [HT300] Wells & Troughs: square
        /// </summary>
        public string Shape
        {
            get { return _shape; }
            // Raises no change notification, so a bound view is not told when the shape changes.
            set { _shape = value; }
        }

        public Liquid Liquid
        {
            get { return _liquid; }
            set
            {
                if (_liquid != value)
                {
                    _liquid = value;
                    OnPropertyChanged("Liquid");
                }
            }
        }

        public string PlateId
        {
            get { return _plateId; }
            // Notifies on every set, even when the value is unchanged.
            set
            {
                _plateId = value;
                OnPropertyChanged("PlateId");
            }
        }

        /// <summary>
        /// Passed as the argument of every load message, alone or followed by the adapter name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// this list will display compatible adapter which plate can fit in.
        /// </summary>
        public List<AdapterTO> CompatibleAdapter { get; private set; }
        /// <summary>
        /// Name of the adapter, in which the particular plate will sit on
        /// </summary>
        public string AdapterName
        {
            // Read only by the HT300 check of input and output plates when
            // IsInputOutputAdapterPlate is true.
            get { return _adapterName; }
            set
            {
                if (_adapterName != value)
                {
                    _adapterName = value;
                    OnPropertyChanged("AdapterName");
                }
            }
        }
        /// <summary>
        /// check whether ChilodBlock or ReagentBlock
        /// </summary>
        public bool IsCoolingBlockSupported
        {
            get{ return _isCoolingBlockSupported; }
            set
            {
                // Unlike most setters here there is no equality guard, so assigning the same value
                // still notifies.
                _isCoolingBlockSupported = value;
                OnPropertyChanged("IsCoolingBlockSupported");
            }
        }
        /// <summary>
        ///  2/3/4 columns with socket type as HelmUnit,their X extension
        /// </summary>
        public int SocketExtensionX
        {
            get{ return _socketExtensionX; }
            set
            {
                if (_socketExtensionX != value)
                {
                    _socketExtensionX = value;
                    OnPropertyChanged("SocketExtensionX");
                }
            }
        }
        /// <summary>
        ///  2/3/4 columns with socket type as HelmUnit,their Y extension
        /// </summary>
        public int SocketExtensionY
        {
            get{ return _socketExtensionY; }
            set
            {
                if (_socketExtensionY != value)
                {
                    _socketExtensionY = value;
                    OnPropertyChanged("SocketExtensionY");
                }
            }
        }
        /// <summary>
        /// Plain auto-properties with no change notification, unlike the fields above.
        /// </summary>
        public double OriginX { get; set; }
        public double OriginY { get; set; }

        #endregion Properties

        /// <summary>
        /// Adds at most one result per call and never removes any: the HT100 branch has a single
        /// check, and the HT300 checks test mutually exclusive PlateType values. A loaded plate
        /// never yields a result.
        /// </summary>
        [SelfValidation]
        public void ValidateLoadCheck(ValidationResults results)
        {
            // Read on each call; if the setting is missing or matches neither hardware name, no
            // branch runs and the plate passes. The match is exact, case-sensitive string equality
            // with the enum member's name.
            string strHardwareTemp = ConfigurationManager.AppSettings["HardwareType"];

            //HT100
            if (strHardwareTemp == DraviTec.Common.ObjectModel.Instrument.HardwareType.HT100.ToString())
            {
                // HT100 requires every plate to be loaded, whatever its PlateType.
                if (!IsLoaded)
                {
                    RalsatraMessageBase Message = new RalsatraMessage(MessageKeys.WorktablePlate_LoadPlateType_msg, Name);
                    var result = new ValidationResult(Message, this, "IsLoaded", null, null);
                    results.AddResult(result);
                }
            }
            //HT300
            else if (strHardwareTemp == DraviTec.Common.ObjectModel.Instrument.HardwareType.HT300.ToString())
            {
                if (!IsLoaded && PlateType == SocketType.FilterHolder)
                {
                    RalsatraMessageBase Message = new RalsatraMessage(MessageKeys.QCHT_FilterPlate_LoadPlateType_msg, Name);
                    var result = new ValidationResult(Message, this, "IsLoaded", null, null);
                    results.AddResult(result);
                }
                // With Name "P1" and AdapterName "A2" the message argument is "P1 Located in A2";
                // a null AdapterName concatenates as empty and gives "P1 Located in ".
                if (IsInputOutputAdapterPlate)
                {
                    if (!IsLoaded && PlateType == SocketType.InputPlate)
                    {
                        RalsatraMessageBase Message = new RalsatraMessage(MessageKeys.QCHT_Worktable_Plate_LoadInputPlateType_msg, Name + " Located in " + AdapterName);
                        var result = new ValidationResult(Message, this, "IsLoaded", null, null);
                        results.AddResult(result);
                    }
                    if (!IsLoaded && PlateType == SocketType.OutputPlate)
                    {
                        RalsatraMessageBase Message = new RalsatraMessage(MessageKeys.QCHT_Worktable_Plate_LoadOutputPlateType_msg, Name + " Located in " + AdapterName);
                        var result = new ValidationResult(Message, this, "IsLoaded", null, null);
                        results.AddResult(result);
                    }
                }
                else
                {
                    // Without an input/output adapter the message names the plate alone.
                    if (!IsLoaded && PlateType == SocketType.InputPlate)
                    {
                        RalsatraMessageBase Message = new RalsatraMessage(MessageKeys.QCHT_Worktable_Plate_LoadInputPlateType_msg, Name);
                        var result = new ValidationResult(Message, this, "IsLoaded", null, null);
                        results.AddResult(result);
                    }
                    if (!IsLoaded && PlateType == SocketType.OutputPlate)
                    {
                        RalsatraMessageBase Message = new RalsatraMessage(MessageKeys.QCHT_Worktable_Plate_LoadOutputPlateType_msg, Name);
                        var result = new ValidationResult(Message, this, "IsLoaded", null, null);
                        results.AddResult(result);
                    }
                }
            }
        }
    }
}
