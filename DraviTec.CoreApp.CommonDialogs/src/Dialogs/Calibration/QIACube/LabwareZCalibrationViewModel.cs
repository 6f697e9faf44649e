/*
 * Drives one Z calibration page of a calibration wizard: it loads the selected plate or adapter
 * from the core engine, picks the labware control to draw with its calibrated positions marked,
 * runs a calibration on the robot and saves the result. Initialize and InitializeRegions must run
 * before the view loads, because OnViewLoaded builds the pipettor popup from
 * SingleCalibrationWorkTableTO and RegionName. While the page is active, events drive the rest:
 * ShowCalibratePositionsEvent loads labware through GetSocketDetails and DisplaySocketControl, and
 * PerformCalibrationClickEvent starts OnPerformCalibrationClick. The Get new tip, Cancel and Save
 * Z commands can run only while CalibrationButtonState is true. Each robot or save call runs on a
 * background task behind the busy dialog, which closes when ShowBusyDialogEvent is published in
 * that task's finally block. The heights and reachability flag written by the calibration task
 * stay in fields, and the save command reads them later.
 */
#region Namespace directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Media;

using Microsoft.Practices.Composite.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;

using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel;

using Position = DraviTec.Common.ObjectModel.Worktable.Position;
using Tube = DraviTec.Common.ObjectModel.Worktable.Tube;

#endregion

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Z Calibration dialog for Robot Control Dialog 
    /// This module implements the methods that are called by Robot Control dialog NEXT button,SAVE Z BUTTON,Get new tip ,Cancel button. 
    /// Also updates the GUI.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "MC: Required.")]
    public class LabwareZCalibrationViewModel : FlexiblePageViewModelBase, ILabwareZCalibrationViewModel
    {
        #region Class members.

        /// <summary>
        /// Flag used to open zcalibration popup in auto mode or menual mode.
        /// </summary>
        private bool isAutocalibrate;

        /// <summary>
        /// Flag to enable NEXT button.
        /// </summary>
        private bool isNextEnable;

        /// <summary>
        /// The event Aggregator to send and receive events.
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Load adpater sample image.
        /// </summary>
        private bool adapterVisibility;

        /// <summary>
        /// Single CalibrationWork Table TO.
        /// </summary>
        private WorkTableTO workTableTO;

        /// <summary>
        /// Pipettor popup.
        /// </summary>
        private IPipettorPositionViewModel pipettorController;

        /// <summary>
        /// Region name value.
        /// </summary>
        private string region;

        /// <summary>
        /// Button display name for Calibration step.
        /// </summary>
        private string displayButtonName;

        /// <summary>
        /// Work table position being calibrated.
        /// </summary>
        private string currentSteps;

        /// <summary>
        /// Busy dialog.
        /// </summary>
        private IBusyDialogViewModel busyDialog;

        /// <summary>
        /// Calibration status saved with the Z position.
        /// </summary>
        private string averageCalibrationStatus;

        /// <summary>
        /// Plate control Summary TO
        /// </summary>
        private WellControlSummaryTO inputSampleList;

        /// <summary>
        /// Adapter information 
        /// </summary>
        private Adapter adapterInformation;

        /// <summary>
        /// Plate Information
        /// </summary>
        private Plate plateInformation;

        /// <summary>
        /// Variable to determine whether already saved calibration exists or not
        /// </summary>
        private bool isCalibrationExist;

        /// <summary>
        /// Mixed plate control Summary TO
        /// </summary>
        private WellMixPlateSummaryTO mixedPlateListSocket;

        /// <summary>
        /// Adapter Combinations
        /// </summary>
        private AdapterCombination adapterCombinations;

        /// <summary>
        /// custom plate control Summary TO
        /// </summary>
        private TroughAdapterTO customPlateList;


        /// <summary>
        /// Row count for Plate calibration
        /// </summary>
        private int rowShapesInput;

        /// <summary>
        /// Column count for Plate calibration
        /// </summary>
        private int columnShapesInput;

        /// <summary>
        /// Socket Count for Circular calibration
        /// </summary>
        private int wellCount;

        /// <summary>
        /// Custom control display
        /// </summary>
        private bool customControl;

        /// <summary>
        /// Master control display
        /// </summary>
        private bool masterControl;

        /// <summary>
        /// Standard control display
        /// </summary>
        private bool standardControl;

        /// <summary>
        /// Circular control display
        /// </summary>
        private bool circularControl;

        /// <summary>
        /// TipRack control display
        /// </summary>
        private bool tipRackControl;

        /// <summary>
        ///  Command to get a new tip
        /// </summary>
        private RalsatraCommand getNewTipCommand;

        /// <summary>
        /// Command to cancel calibration
        /// </summary>
        private RalsatraCommand cancelCommand;

        /// <summary>
        /// Command to save calibration point
        /// </summary>
        private RalsatraCommand saveZPositionCommand;

        /// <summary>
        /// Variable Stores the label which has been entering the first board to show after calibration.
        /// </summary>
        private List<string> modifiedCalibratdWells;

        /// <summary>
        /// List of wells that does not require calibration(x,y,z calibrated positions)
        /// </summary>
        private List<string> calibrationPosition;

        /// <summary>
        /// YCoordinate of Tube position Top Left 
        /// </summary>
        private double originY;

        /// <summary>
        /// XCoordinate of Tube position Top Left 
        /// </summary>
        private double originX;

        /// <summary>
        /// Plate height measured by automatic calibration.
        /// </summary>
        private double plateHeight;

        /// <summary>
        /// Adapter height measured by automatic calibration.
        /// </summary>
        private double adapterHeight;

        /// <summary>
        /// Indicates whether socket reachability was detected during automatic calibration.
        /// </summary>
        private bool isSocketReachabilityDetected;

        /// <summary>
        /// Indicates if the labware adapter control is visible.
        /// </summary>
        private bool isLabwareVisible;

        /// <summary>
        /// Description text.
        /// </summary>
        private string description;

        /// <summary>
        /// Input well positions list.
        /// </summary>
        private IRalsatraObservableList<string> inputWellPositionsList;

        /// <summary>
        /// Master tube read from the database.
        /// </summary>
        private Tube staticTube;

        /// <summary>
        /// Instruction to display for custom adapters.
        /// </summary>
        private string informationText;

        /// <summary>
        /// Perform calibration action delegate from pipettor popup.
        /// </summary>
        private Action performCalibration;

        /// <summary>
        /// Indicates whether this is the last page.
        /// </summary>
        private bool isLastPage;

        #endregion

        #region Constructors.
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="container">Unity container.</param>
        /// <param name="eventAggregator">Event aggregator object for pub/subscription of events.</param>
        public LabwareZCalibrationViewModel(IUnityContainer container, IEventAggregator eventAggregator) : base(container)
        {
            // The three commands are built first so they exist before any later
            // ReevaluateCommandsCanExecute call raises CanExecuteChanged on them. Each command's
            // can-execute handler simply returns CalibrationButtonState.
            CreateLocalCommands();

            DisplayName = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_ZCalibration_Title;

            this.eventAggregator = eventAggregator;

            // One busy dialog instance is resolved here and shared by the get-tip, calibrate and
            // save operations. Each operation shows it before starting its task and relies on
            // ShowBusyDialogEvent, or an instrument or core engine status event, to close it.
            this.busyDialog = container.Resolve<IBusyDialogViewModel>();

            // This list is filled by GetSocketDetails and copied into modifiedCalibratdWells
            // whenever a control's data is built, so it must exist before the first
            // ShowCalibratePositionsEvent arrives.
            this.calibrationPosition = new List<string>();

            // A non-null list is set here because the InputWellPositionsList setter ignores null,
            // which keeps the getter from ever returning null.
            this.inputWellPositionsList = new RalsatraObservableList<string>();

            // The page starts invalid. Only a save, a cancel while a calibration already exists,
            // or a failed save that restores an existing calibration makes it valid again.
            this.IsPageValid = false;

            // MasterControl is the only display flag that starts true. DisplaySocketControl clears
            // all five flags before choosing one, and none of its branches sets MasterControl back
            // to true.
            this.MasterControl = true;
            CustomControl = false;
            CircularControl = false;
            IsCalibrationExist = false;
            StandardControl = false;
            TipRackControl = false;
        }
        #endregion

        #region Overriden methods.

        /// <summary>
        /// When overridden in a derived class, is invoked whenever the associated view is loaded.
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            // The pipettor popup is created and prepared only on the first load. Later loads reuse
            // it and just reactivate it. SingleCalibrationWorkTableTO is read here, so Initialize
            // must already have run or this throws a NullReferenceException.
            if (null == this.pipettorController)
            {
                this.pipettorController = this.Container.Resolve<IPipettorPositionViewModel>();
                // Prepare uses RegionName, which InitializeRegions sets, so that call has to come
                // before the view is loaded.
                this.pipettorController.Prepare(this.ScopedRegionManager, this.RegionName, true);

                this.pipettorController.SelectionButtons(ChooseDisplayButton.ZCalibration, true);

                // SupportAutomaticCalibration is the flag that OnPerformCalibrationClick and
                // OnSaveZPositionExecute read to choose between the automatic and manual paths.
                // The save flag starts with the same value and is reset to it again on every
                // Cancel and Save.
                this.pipettorController.SupportAutomaticCalibration = this.SingleCalibrationWorkTableTO.AllowAutomaticHeightCalibration;
                this.pipettorController.SaveSupportAutomaticCalibration = this.SingleCalibrationWorkTableTO.AllowAutomaticHeightCalibration;
            }

            // Activation is repeated on every view load, gated by the controller's own
            // CanActivate.
            if (null != this.pipettorController && this.pipettorController.CanActivate)
            {
                this.pipettorController.Activate();
            }
        }

        /// <summary>
        /// To prepare the panel with the required controls.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // These two subscriptions are made once at preparation and removed only in OnRelease.
            // Instrument state changes and core engine status checks can therefore close the busy
            // dialog even while the page is deactivated.
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(CheckCoreEngineStatus);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumnetStateChange);
        }

        /// <summary>
        /// Called when a view is activated.
        /// </summary>
        protected override void OnActivate()
        {
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnActivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Event, message);
            // The worktable position is captured at activation time. Every later calibration,
            // move, position query and control choice uses this copy, so a change to
            // CalibrateWorkTablePosition is seen only after the page is activated again.
            this.currentSteps = this.SingleCalibrationWorkTableTO.CalibrateWorkTablePosition;
            // This subscription and the three after base.OnActivate are removed in OnDeactivate.
            // Their handlers therefore react only while this page is the active one.
            this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Subscribe(this.ShowBusyDialog);

            base.OnActivate();

            // The three commands start disabled on each activation and are enabled only when a
            // PerformCalibrationClickEvent arrives.
            this.CalibrationButtonState = false;
            this.eventAggregator.GetEvent<PerformCalibrationClickEvent>().Subscribe(this.OnPerformCalibrationClick);
            this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(this.ShowMessage);
            // Labware loading is not done at activation. It waits for ShowCalibratePositionsEvent,
            // whose flag also selects automatic or manual calibration positions.
            this.eventAggregator.GetEvent<ShowCalibratePositionsEvent>().Subscribe(this.ShowCalibrationPosition);
        }

        /// <summary>
        /// Called when view is deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Event, message);

            base.OnDeactivate();
            // These four unsubscriptions match the four subscriptions made in OnActivate, so a
            // deactivated page no longer starts calibrations or shows core engine messages.
            this.eventAggregator.GetEvent<PerformCalibrationClickEvent>().Unsubscribe(this.OnPerformCalibrationClick);
            this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Unsubscribe(this.ShowBusyDialog);
            this.eventAggregator.GetEvent<ShowCalibratePositionsEvent>().Unsubscribe(this.ShowCalibrationPosition);
            this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(this.ShowMessage);
            //Deactivate pipettor popup
            if (this.pipettorController != null && this.pipettorController.CanDeactivate)
            {
                this.pipettorController.Deactivate();
            }
        }

        /// <summary>
        /// When overridden in a derived type, is invoked by the Unity Container when it calls IDisposable.Dispose.  
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();

            // The two subscriptions made in OnPrepare are removed only here, when the view model
            // is released, and not at deactivation.
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumnetStateChange);
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.CheckCoreEngineStatus);
            //release pipettor popup resources. 
            if (this.pipettorController != null && this.pipettorController.CanRelease)
            {
                this.pipettorController.Release();
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Used to display the next button to show last page
        /// </summary>
        public bool IsLastPage
        {
            get
            {
                return this.isLastPage;
            }

            set
            {
                if (this.isLastPage != value)
                {
                    this.isLastPage = value;
                    this.OnPropertyChanged("IsLastPage");
                }
            }
        }

        /// <summary>
        /// Adapter Combination.
        /// </summary>
        public AdapterCombination AdapterCombinations
        {
            get
            {
                return this.adapterCombinations;
            }
            set
            {
                if (this.adapterCombinations != value)
                {
                    this.adapterCombinations = value;
                    this.OnPropertyChanged("AdapterCombinations");
                }
            }
        }

        /// <summary>
        /// Stores the intruction to display for custom adapters ,knowing whether it is auto or manual calibration.
        /// </summary>
        public string InformationText
        {
            get
            {
                return this.informationText;
            }
            set
            {
                if (this.informationText != value)
                {
                    this.informationText = value;
                    this.OnPropertyChanged("InformationText");
                }
            }
        }

        /// <summary>
        /// Dummy input plate control date for master test
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "NM: Setter required for plate controls to implement RW property which trigger applytemplate of control.")]
        public IRalsatraObservableList<string> InputWellPositionsList
        {
            get
            {
                return this.inputWellPositionsList;
            }

            set
            {
                // A null value is ignored without raising PropertyChanged, so the list set in the
                // constructor, or the last non-null one, stays in place.
                if (value != null)
                {
                    this.inputWellPositionsList = value;
                    this.OnPropertyChanged("InputWellPositionsList");
                }
            }
        }

        /// <summary>
        /// Calibration is saved already or not
        /// </summary>
        public bool IsCalibrationExist
        {
            get
            {
                return this.isCalibrationExist;
            }

            set
            {
                if (this.isCalibrationExist != value)
                {
                    this.isCalibrationExist = value;
                    this.OnPropertyChanged("IsCalibrationExist");
                }
            }
        }

        /// <summary>
        /// Description text.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (this.description != value)
                {
                    this.description = value;
                    this.OnPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Indicates if the Labware adapter control is visible
        /// </summary>
        public bool IsLabwareVisible
        {
            get
            {
                return this.isLabwareVisible;
            }

            set
            {
                if (this.isLabwareVisible != value)
                {
                    this.isLabwareVisible = value;
                    this.OnPropertyChanged("IsLabwareVisible");
                }
            }
        }

        /// <summary>
        /// Stores if the calibration is automatic or manual
        /// </summary>
        public bool CalibrationKind
        {
            get
            {
                // CalibrationKind is backed by isAutocalibrate. ShowCalibrationPosition sets it
                // from the event's WellPosition flag, and true selects the automatic calibration
                // positions and information text.
                return this.isAutocalibrate;
            }

            set
            {
                if (this.isAutocalibrate != value)
                {
                    this.isAutocalibrate = value;
                    this.OnPropertyChanged("CalibrationKind");
                }
            }
        }

        /// <summary>
        /// Gets calibration position well.
        /// </summary>
        public List<string> CalibrationPosition
        {
            get
            {
                // The same list instance is returned every time. GetSocketDetails clears and
                // refills it in place instead of replacing it.
                return this.calibrationPosition;
            }
        }

        /// <summary>
        /// Gets and sets the Display button name.
        /// </summary>
        public string DisplayButtonName
        {
            get
            {
                return this.displayButtonName;
            }

            set
            {
                if (this.displayButtonName != value)
                {
                    this.displayButtonName = value;
                    this.OnPropertyChanged("DisplayButtonName");
                }
            }
        }

        /// <summary>
        /// Calibration work table details.
        /// </summary>
        public CalibrationWorkTableTO SingleCalibrationWorkTableTO
        {
            // Only Initialize assigns this. Until then it is null, and OnViewLoaded, OnActivate
            // and the command handlers all dereference it.
            get;
            private set;
        }

        /// <summary>
        /// Region name value.
        /// </summary>
        public string RegionName
        {
            get
            {
                return this.region;
            }

            set
            {
                if (this.region != value)
                {
                    this.region = value;
                    this.OnPropertyChanged("RegionName");
                }
            }
        }

        /// <summary>
        /// Work Table Transfer Object.
        /// </summary>
        public WorkTableTO WorktableTO
        {
            get
            {
                return this.workTableTO;
            }

            set
            {
                // Unlike most setters here, this one raises PropertyChanged even when the same
                // value is assigned again.
                this.workTableTO = value;
                this.OnPropertyChanged("WorktableTO");
            }
        }

        /// <summary>
        /// Gets or sets the input sample list.
        /// </summary>
        public WellControlSummaryTO InputSampleList
        {
            get
            {
                return this.inputSampleList;
            }

            set
            {
                // A null value is ignored. The CreateDummyDataForInputPlate methods bypass this
                // setter by writing the field directly and then raising the notification
                // themselves.
                if (value != null)
                {
                    this.inputSampleList = value;
                    this.OnPropertyChanged("InputSampleList");
                }
            }
        }

        /// <summary>
        /// Adapter Information 
        /// </summary>
        public Adapter AdapterInformation
        {
            get
            {
                return this.adapterInformation;
            }
            set
            {
                if (this.adapterInformation != value)
                {
                    this.adapterInformation = value;
                    this.OnPropertyChanged("AdapterInformation");
                }
            }
        }

        /// <summary>
        /// Plate Information 
        /// </summary>
        public Plate PlateInformation
        {
            get
            {
                return this.plateInformation;
            }
            set
            {
                if (this.plateInformation != value)
                {
                    this.plateInformation = value;
                    this.OnPropertyChanged("PlateInformation");
                }
            }
        }

        /// <summary>
        /// XCoordinate of Tube position Top Left
        /// </summary>
        public double OriginX
        {
            get
            {
                return this.originX;
            }

            set
            {
                if (this.originX != value)
                {
                    this.originX = value;
                    this.OnPropertyChanged("OriginX");
                }
            }
        }

        /// <summary>
        /// YCoordinate of Tube position Top Left 
        /// </summary>
        public double OriginY
        {
            get
            {
                return this.originY;
            }

            set
            {
                if (this.originY != value)
                {
                    this.originY = value;
                    this.OnPropertyChanged("OriginY");
                }
            }
        }

        /// <summary>
        /// Gets and sets Rows count of the Plate.
        /// </summary>
        public int RowShapesInputCalibration
        {
            get
            {
                return this.rowShapesInput;
            }

            set
            {
                // This setter, like the column and custom plate list setters, raises
                // PropertyChanged on every assignment, even when the value has not changed.
                this.rowShapesInput = value;
                this.OnPropertyChanged("RowShapesInputCalibration");

            }
        }

        /// <summary>
        /// Gets and sets Columns count of the Plate.
        /// </summary>
        public int ColShapesInputCalibration
        {
            get
            {
                return this.columnShapesInput;
            }

            set
            {
                this.columnShapesInput = value;
                this.OnPropertyChanged("ColShapesInputCalibration");
            }
        }

        /// <summary>
        /// Gets and sets number of wells of the circular control.
        /// </summary>
        public int NumberOfWells
        {
            get
            {
                return this.wellCount;
            }

            set
            {
                if (this.wellCount != value)
                {
                    this.wellCount = value;

                    this.OnPropertyChanged("NumberOfWells");
                }
            }
        }

        /// <summary>
        /// Tube(Standard Trough) Adapter Control is displayed or not
        /// </summary>
        public bool CustomControl
        {
            get
            {
                return this.customControl;
            }
            set
            {
                if (this.customControl != value)
                {
                    this.customControl = value;
                    this.OnPropertyChanged("CustomControl");
                }
            }
        }

        /// <summary>
        /// Master Adapter(Standard Trough) Control is displayed or not
        /// </summary>
        public bool MasterControl
        {
            get
            {
                return this.masterControl;
            }
            set
            {
                if (this.masterControl != value)
                {
                    this.masterControl = value;
                    this.OnPropertyChanged("MasterControl");
                }
            }
        }

        /// <summary>
        /// Standard Adapter(Standard Trough) Control is displayed or not
        /// </summary>
        public bool StandardControl
        {
            get
            {
                return this.standardControl;
            }
            set
            {
                if (this.standardControl != value)
                {
                    this.standardControl = value;
                    this.OnPropertyChanged("StandardControl");
                }
            }
        }

        /// <summary>
        /// Circular Adapter Control (Well) is displayed or not
        /// </summary>
        public bool CircularControl
        {
            get
            {
                return this.circularControl;
            }
            set
            {
                if (this.circularControl != value)
                {
                    this.circularControl = value;
                    this.OnPropertyChanged("CircularControl");
                }
            }
        }

        /// <summary>
        /// TipRack Control is displayed or not
        /// </summary>
        public bool TipRackControl
        {
            get
            {
                return this.tipRackControl;
            }
            set
            {
                if (this.tipRackControl != value)
                {
                    this.tipRackControl = value;
                    this.OnPropertyChanged("TipRackControl");
                }
            }
        }

        /// <summary>
        /// Mixed plate control UI Property
        /// </summary>
        public WellMixPlateSummaryTO MixedPlateListSocket
        {
            get
            {
                return this.mixedPlateListSocket;
            }

            set
            {
                if (this.mixedPlateListSocket != value)
                {
                    this.mixedPlateListSocket = value;
                    this.OnPropertyChanged("MixedPlateListSocket");
                }
            }
        }

        /// <summary>
        /// Custom plate or Standard trough control List
        /// </summary>
        public TroughAdapterTO CustomPlateList
        {
            get { return this.customPlateList; }
            set
            {
                // CretaeDummyDataForCustomPlate writes the field directly and raises the
                // notification only after all troughs have been added, so the control is not
                // redrawn once per trough.
                this.customPlateList = value;
                this.OnPropertyChanged("CustomPlateList");
            }
        }

        /// <summary>
        /// Gets the private member getNewTipCommand.
        /// </summary>
        public RalsatraCommand GetNewTipCommand
        {
            get
            {
                return this.getNewTipCommand;
            }
            private set
            {
                this.getNewTipCommand = value;
            }
        }

        /// <summary>
        /// Gets the private member cancelCommand.
        /// </summary>
        public RalsatraCommand CancelCommand
        {
            get
            {
                return this.cancelCommand;
            }
            private set
            {
                this.cancelCommand = value;
            }
        }

        /// <summary>
        /// Gets the private member SaveZPositionCommand.
        /// </summary>
        public RalsatraCommand SaveZPositionCommand
        {
            get
            {
                return this.saveZPositionCommand;
            }
            private set
            {
                this.saveZPositionCommand = value;
            }
        }

        /// <summary>
        ///  Loads adapter has image or not 
        /// </summary>
        public bool IsAdapterVisible
        {
            get
            {
                return this.adapterVisibility;
            }
            set
            {
                if (this.adapterVisibility != value)
                {
                    this.adapterVisibility = value;
                    this.OnPropertyChanged("IsAdapterVisible");
                }
            }
        }
        /// <summary>
        /// Gets and sets if Calibration button display status
        /// </summary>
        public bool CalibrationButtonState
        {
            get
            {
                // Backed by isNextEnable. This one flag is the can-execute result for Get new tip,
                // Cancel and Save Z together. It is set true by a calibration click and false by
                // activation, cancel, save and a valid instrument state.
                return this.isNextEnable;
            }
            set
            {
                if (this.isNextEnable != value)
                {
                    this.isNextEnable = value;
                    this.OnPropertyChanged("CalibrationButtonState");
                }
            }
        }
        #endregion

        /// <summary>
        /// Initialzes the Z calibartion outlook(Adapter or Socket basing upon the calibration going on)
        /// </summary>
        /// <param name="calibrationWorkTableTO">calibrationWorkTableTO details</param>
        public void Initialize(CalibrationWorkTableTO calibrationWorkTableTO)
        {
            // The passed object is kept by reference, so GetSocketDetails and
            // ShowCalibrationPosition later change its LabwareImage list in place.
            this.SingleCalibrationWorkTableTO = calibrationWorkTableTO;
            this.WorktableTO = this.SingleCalibrationWorkTableTO.WorkTableTO;
            this.IsLabwareVisible = true;
            // The button label depends on SelectedLabwareType. "TROUGH" gets the test-tip-pickup
            // label, and every other value, including "ADAPTER", gets the get-new-tip label.
            // Equals is called on the value, so a null SelectedLabwareType throws here.
            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("TROUGH"))
            {
                this.DisplayButtonName = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_TipRack_TestTipPickUp_btn;
            }
            else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("ADAPTER"))
            {
                this.DisplayButtonName = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Socket_GetNewTip_btn;
            }
            else
            {
                this.DisplayButtonName = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Socket_GetNewTip_btn;
            }
            this.WorktableTO = this.SingleCalibrationWorkTableTO.WorkTableTO;
            // The adapter image is hidden only when AdapterName is exactly "--Master--". The save
            // and calibration paths test AdapterID, not AdapterName, against the same literal.
            if (this.SingleCalibrationWorkTableTO.AdapterName.Equals("--Master--"))
            {
                this.IsAdapterVisible = false;
            }
            else
            {
                this.IsAdapterVisible = true;
            }

        }

        /// <summary>
        /// Initializes the region name.
        /// </summary>
        /// <param name="regionNameValue">Region Name value</param>
        public void InitializeRegions(string regionNameValue)
        {
            // Must be called before the view loads, because the pipettor popup is prepared with
            // this region name on the first OnViewLoaded.
            RegionName = regionNameValue;
        }

        /// <summary>
        /// Close a task manager proxy connection.
        /// </summary>
        /// <param name="proxy">proxy object to be closed.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped. Otherwise closing is delegated to ProxyCloseConnection with
            // this page's logger, and each background operation calls this from its finally block.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Revaluate to various commands being executed for this view model
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            // PropertyChanged for CalibrationButtonState is raised first, then each command is
            // told to requery. Callers invoke this right after starting a background task, so the
            // commands reflect state set before the task, not its outcome.
            this.OnPropertyChanged("CalibrationButtonState");
            // Commands.
            this.GetNewTipCommand.RaiseCanExecuteChanged();
            this.CancelCommand.RaiseCanExecuteChanged();
            this.SaveZPositionCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Initialize and creates the Commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            // Each command pairs an execute handler with a can-execute handler, and all three
            // can-execute handlers return the same CalibrationButtonState flag.
            this.GetNewTipCommand = new RalsatraCommand(this, this.OnGetNewTipCommandExecute, this.OnGetNewTipCommandCanExecute);
            this.CancelCommand = new RalsatraCommand(this, this.OnCancelCommandExecute, this.OnCancelCommandCanExecute);
            this.SaveZPositionCommand = new RalsatraCommand(this, this.OnSaveZPositionExecute, this.OnSaveZPositionCanExecute);
        }

        #region commands methods.

        /// <summary>
        /// Gets new tip for calibration.
        /// </summary>
        /// <param name="args">args references.</param>
        private void OnGetNewTipCommandExecute(EmptyCommandArgument args)
        {
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, this.DisplayButtonName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Event, message);

            // This fixed capacity is passed unchanged to GetNewTipOfCapacity.
            double tipCapacity = 200;
            // The proxy is resolved on the calling thread and captured by the task, which closes
            // it in its finally block whether or not the request succeeded.
            ICoreEngineRobotAccessProxy coreEngineInstrumentConfigurationProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();            
            // The busy dialog opens before the worker starts. It closes when ShowBusyDialogEvent
            // is published once the tip request has returned or failed.
            this.busyDialog.Show(DraviTec.CoreApp.CommonDialogs.Resources.Messages.Move_Confirmation_msg);

            // Only endpoint, communication and timeout failures are caught, and they are only
            // logged. For any outcome, the finally block still closes the proxy and publishes the
            // event that closes the busy dialog.
            Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // get new tip.
                        coreEngineInstrumentConfigurationProxy.GetNewTipOfCapacity(tipCapacity);
                    }
                    catch (EndpointNotFoundException endpointFindExp)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.Event, endpointFindExp);
                    }
                    catch (CommunicationException communicationExp)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.Event, communicationExp);
                    }
                    catch (System.TimeoutException timeoutExpe)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.Event, timeoutExpe);
                    }
                    finally
                    {
                        this.CloseConnection(coreEngineInstrumentConfigurationProxy);
                        this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                    }
                });
            // This runs as soon as the task is started. Get new tip changes no state, so the
            // commands keep their current enabled state.
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Checks for can execute or not.
        /// </summary>
        /// <param name="args">args references.</param>
        /// <returns>Can Execute or not.</returns>
        private bool OnGetNewTipCommandCanExecute(EmptyCommandArgument args)
        {
            return this.CalibrationButtonState;
        }

        /// <summary>
        /// Method responsible to execute the cancel command.
        /// </summary>
        /// <param name="args">args references.</param>
        private void OnCancelCommandExecute(EmptyCommandArgument args)
        {
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_Socket_Cancel_btn);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Event, message);
            // Cancelling discards the pending calibration, so the unsaved-data flag is cleared
            // before page validity is changed.
            CalibrationUnsavedData.IsUnsavedData = false;

            // To verify whether the next button is enable disable based on message type.
            this.IsPageValid = true;
            this.IsPageValid = false;

            // The save flag of the popup is reset to what the worktable allows, undoing any change
            // made during the cancelled attempt.
            this.pipettorController.SaveSupportAutomaticCalibration = this.SingleCalibrationWorkTableTO.AllowAutomaticHeightCalibration;
            // Listeners are told whether a saved calibration exists. When it does, the page is
            // made valid so the user can still go on with the stored calibration. A first-time
            // cancel keeps Next blocked.
            this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(this.IsCalibrationExist));

            // This is when already calibration exists and when user pressed cancel it should not move to next state.
            if (this.IsCalibrationExist)
            {
                // To verify whether the next button is enable disable based on message type.
                this.IsPageValid = true;
            }

            // All three commands are disabled until the next calibration click.
            this.CalibrationButtonState = false;
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Checks for can execute or not.
        /// </summary>
        /// <param name="args">args references.</param>
        /// <returns>Can Execute or not.</returns>
        private bool OnCancelCommandCanExecute(EmptyCommandArgument args)
        {
            return this.CalibrationButtonState;
        }

        /// <summary>
        /// Method responsible to execute the SaveZPositionCommand command.
        /// </summary>
        /// <param name="args">args references.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "MC:Needed.")]
        private void OnSaveZPositionExecute(EmptyCommandArgument args)
        {
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_Socket_SavePosForZ_btn);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Event, message);
            // Listeners are told a calibration exists before the background save has run.
            // RestoreStateAfterFailedSave publishes the earlier value again if a caught failure
            // occurs.
            this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(true));
            CalibrationUnsavedData.IsUnsavedData = false;
            // Snapshot of the prior state, captured by the task so a caught failure can restore
            // IsCalibrationExist and page validity to it.
            bool calibrationExisted = this.IsCalibrationExist;
            // This is set before the background save runs and is restored if the save fails
            // with a caught communication error.
            this.IsCalibrationExist = true;
            // The current user's name is stored with the calibration. It is read here on the
            // calling thread, not inside the task.
            string userName = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName;
            double? localPlateheight;
            double? localAdapterheight;

            this.pipettorController.SaveSupportAutomaticCalibration = this.SingleCalibrationWorkTableTO.AllowAutomaticHeightCalibration;
            // In automatic mode the status is the CalibrationI label, or the inaccessible label if
            // the last automatic run reported socket reachability. The measured heights are sent
            // too. In manual mode the status is the no-calibration label and both heights are
            // null. These fields hold whatever the last calibration task wrote, and nothing here
            // waits for that task.
            if (this.pipettorController.SupportAutomaticCalibration)
            {
                this.averageCalibrationStatus = Labels.Calibration_Socket_CalibrationI_btn;

                if (this.isSocketReachabilityDetected)
                {
                    this.averageCalibrationStatus = Labels.Calibration_Socket_CalibInaccessible_btn;
                }

                localPlateheight = this.plateHeight;
                localAdapterheight = this.adapterHeight;
            }
            else
            {
                this.averageCalibrationStatus = Labels.Calibration_Socket_NoCalibInaccessible_btn;
                localPlateheight = null;
                localAdapterheight = null;
            }

            // To verify whether the next button is enable disable based on message type.
            this.IsPageValid = true;

            this.CalibrationButtonState = false;
            // The proxy is resolved here and captured by the task, which closes it in its finally
            // block.
            ICoreEngineCalibrationProxy coreEngineInstrumentConfigurationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();
            
            this.busyDialog.Show(DraviTec.CoreApp.CommonDialogs.Resources.Messages.Move_Confirmation_msg);

            Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // For a "PLATE", an AdapterID of "--Master--" is replaced by an empty
                        // adapter ID. Any other AdapterID is sent as is, together with the cooling
                        // block label when required and the plate height.
                        if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("PLATE"))
                        {
                            if (this.SingleCalibrationWorkTableTO.AdapterID.Equals("--Master--"))
                            {
                                coreEngineInstrumentConfigurationProxy.SaveOrUpdatePlateZCalibration(
                                                                                                this.SingleCalibrationWorkTableTO.LabwareID,
                                                                                                string.Empty,
                                                                                                this.SingleCalibrationWorkTableTO.CoolingBlockRequired ? Labels.Cooling_Block_String : string.Empty,
                                                                                                this.averageCalibrationStatus,
                                                                                                userName,
                                                                                                localPlateheight);
                            }
                            else
                            {
                                coreEngineInstrumentConfigurationProxy.SaveOrUpdatePlateZCalibration(
                                                                                                this.SingleCalibrationWorkTableTO.LabwareID,
                                                                                                this.SingleCalibrationWorkTableTO.AdapterID,
                                                                                                this.SingleCalibrationWorkTableTO.CoolingBlockRequired ? Labels.Cooling_Block_String : string.Empty,
                                                                                                this.averageCalibrationStatus,
                                                                                                userName,
                                                                                                localPlateheight);
                            }
                        }
                        else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("ADAPTER"))
                        {
                            coreEngineInstrumentConfigurationProxy.SaveOrUpdateAdapterZCalibration(
                                                                                            this.SingleCalibrationWorkTableTO.AdapterID,
                                                                                            this.SingleCalibrationWorkTableTO.LabwareID,
                                                                                            this.SingleCalibrationWorkTableTO.CoolingBlockRequired ? Labels.Cooling_Block_String : string.Empty,
                                                                                            this.averageCalibrationStatus,
                                                                                            userName,
                                                                                            localAdapterheight);
                        }
                    }
                    catch (EndpointNotFoundException endpointFindExp)
                    {
                        // The three caught failures each log and roll back the early state
                        // changes. Any other exception type is not caught here, so no rollback
                        // happens for it.
                        this.GetLogger().Log(RalsatraLogCategory.Event, endpointFindExp);
                        this.RestoreStateAfterFailedSave(calibrationExisted);
                    }
                    catch (CommunicationException communicationExp)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.Event, communicationExp);
                        this.RestoreStateAfterFailedSave(calibrationExisted);
                    }
                    catch (System.TimeoutException timeoutExpe)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.Event, timeoutExpe);
                        this.RestoreStateAfterFailedSave(calibrationExisted);
                    }
                    finally
                    {
                        this.CloseConnection(coreEngineInstrumentConfigurationProxy);
                        // Publishing in finally closes the busy dialog on success and on every
                        // caught failure, as the tip and calibration operations do.
                        this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                    }
                });

            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Checks for can execute or not.
        /// </summary>
        /// <param name="args">args references.</param>
        /// <returns>Can Execute or not.</returns>
        private bool OnSaveZPositionCanExecute(EmptyCommandArgument args)
        {
            return this.CalibrationButtonState;
        }

        /// <summary>
        /// Restores the page state when the Z position could not be saved.
        /// </summary>
        /// <param name="calibrationExisted">Whether a saved calibration existed before the save.</param>
        private void RestoreStateAfterFailedSave(bool calibrationExisted)
        {
            // Marks the calibration as unsaved again and sets IsCalibrationExist and IsPageValid
            // back to the snapshot. For example, a failing first save leaves both false and
            // publishes false. CalibrationButtonState stays false, so a new calibration click is
            // needed before Save can run again.
            CalibrationUnsavedData.IsUnsavedData = true;
            this.IsCalibrationExist = calibrationExisted;
            this.IsPageValid = calibrationExisted;
            this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(calibrationExisted));
        }
        #endregion

        #region event methods.

        /// <summary>
        /// To invoke perform calibration action delegate from pipettor popup.
        /// </summary>
        /// <param name="performCalibration">perform calibration action delegate from pipettor popup.</param>
        public void PerformCalibrationStart(Action performCalibration)
        {
            // The delegate is only stored here. Each later calibration task invokes it first, and
            // a null delegate is skipped.
            this.performCalibration = performCalibration;
        }

        /// <summary>
        /// Peforms Calibration and raise "PerformCalibrationChangedEvent".
        /// </summary>
        /// <param name="args">EventArg references.</param>
        private void OnPerformCalibrationClick(PerformCalibrationClickEventArgs args)
        {
            // A calibration click immediately enables Get new tip, Cancel and Save Z and marks the
            // data unsaved, before the robot has done anything.
            this.CalibrationButtonState = true;

            CalibrationUnsavedData.IsUnsavedData = true;

            // To block next key until calibration being performed, then it should be enabled.
            this.IsPageValid = true;
            this.IsPageValid = false;

            // The calibration proxy is resolved on the calling thread and closed in the task's
            // finally block.
            ICoreEngineCalibrationProxy coreEngineInstrumentConfigurationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();
           
            this.busyDialog.Show(DraviTec.CoreApp.CommonDialogs.Resources.Messages.Move_Confirmation_msg);

            // The task first runs the popup's calibration delegate, then either measures the
            // height automatically or prepares a manual Z calibration, depending on the popup's
            // SupportAutomaticCalibration flag.
            Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Perform tip calibration.
                        if (this.performCalibration != null)
                        {
                            this.performCalibration();
                        }

                        if (this.pipettorController.SupportAutomaticCalibration)
                        {
                            // it is auto calibration
                            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("PLATE"))
                            {
                                // With AdapterID "--Master--", an empty adapter ID is passed. The
                                // measured height goes into plateHeight, and the out parameter
                                // writes isSocketReachabilityDetected directly. Save Z later reads
                                // both fields.
                                if (this.SingleCalibrationWorkTableTO.AdapterID.Equals("--Master--"))
                                {
                                    this.plateHeight = coreEngineInstrumentConfigurationProxy.CalibratePlateHeight(
                                                                                                               this.SingleCalibrationWorkTableTO.LabwareID, 
                                                                                                               this.currentSteps, 
                                                                                                               string.Empty,                                                                                                               
                                                                                                               this.SingleCalibrationWorkTableTO.CoolingBlockRequired ? Labels.Cooling_Block_String : string.Empty, 
                                                                                                               out this.isSocketReachabilityDetected);
                                }
                                else
                                {
                                    this.plateHeight = coreEngineInstrumentConfigurationProxy.CalibratePlateHeight(
                                                                                                                    this.SingleCalibrationWorkTableTO.LabwareID,
                                                                                                                    this.currentSteps,
                                                                                                                    this.SingleCalibrationWorkTableTO.AdapterID,
                                                                                                                    this.SingleCalibrationWorkTableTO.CoolingBlockRequired ? Labels.Cooling_Block_String : string.Empty, 
                                                                                                                    out this.isSocketReachabilityDetected);
                                }
                            }
                            else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("ADAPTER"))
                            {
                                // For an adapter, only adapterHeight and the reachability flag are
                                // updated. For any other labware type, nothing is measured and
                                // both height fields keep their earlier values.
                                this.adapterHeight = coreEngineInstrumentConfigurationProxy.CalibrateAdapterHeight(
                                                                                                                    this.SingleCalibrationWorkTableTO.AdapterID,
                                                                                                                    this.SingleCalibrationWorkTableTO.LabwareID,
                                                                                                                    this.currentSteps,
                                                                                                                    this.SingleCalibrationWorkTableTO.CoolingBlockRequired ? Labels.Cooling_Block_String : string.Empty, 
                                                                                                                    out this.isSocketReachabilityDetected);
                            }
                        }
                        else
                        {
                            // it is manual calibration
                            // get the tip back to carousel
                            this.Container.Resolve<ICoreEngineRobotAccessProxy>().EjectTip(true);
                            // In manual mode the tip is ejected first, then the robot moves to the
                            // socket. A plate's labware ID goes in the third argument and an
                            // adapter's in the second. In both calls an AdapterID of "--Master--"
                            // becomes an empty string.
                            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("PLATE"))
                            {
                                coreEngineInstrumentConfigurationProxy.MoveToSocketForZCalibration(
                                                                            this.currentSteps,
                                                                            string.Empty,
                                                                            this.SingleCalibrationWorkTableTO.LabwareID,
                                                                            this.SingleCalibrationWorkTableTO.AdapterID != "--Master--" ? this.SingleCalibrationWorkTableTO.AdapterID : string.Empty);
                            }
                            else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("ADAPTER"))
                            {
                                coreEngineInstrumentConfigurationProxy.MoveToSocketForZCalibration(
                                                                                            this.currentSteps,
                                                                                            this.SingleCalibrationWorkTableTO.LabwareID,
                                                                                            string.Empty,
                                                                                            this.SingleCalibrationWorkTableTO.AdapterID != "--Master--" ? this.SingleCalibrationWorkTableTO.AdapterID : string.Empty);
                            }
                        }
                    }
                    catch (EndpointNotFoundException endpointFindExp)
                    {
                        // Caught failures are only logged. The enabled commands and unsaved flag
                        // set before the task stay as they are, so the user can still cancel.
                        this.GetLogger().Log(RalsatraLogCategory.Event, endpointFindExp);
                    }
                    catch (CommunicationException communicationExp)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.Event, communicationExp);
                    }
                    catch (System.TimeoutException timeoutExpe)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.Event, timeoutExpe);
                    }
                    finally
                    {
                        this.CloseConnection(coreEngineInstrumentConfigurationProxy);
                        // The busy dialog is released whether every step succeeded or one failed.
                        this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                    }
                });
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Shows busy dialog.
        /// </summary>
        /// <param name="args">event args reference.</param>
        private void ShowBusyDialog(ShowBusyDialogEventArgs args)
        {
            ViewModelBase viewModel = this.busyDialog as ViewModelBase;
            // The event arguments are ignored. The dialog is closed only if it is a ViewModelBase
            // that is currently active, so a publish when no dialog is open does nothing.
            if (viewModel != null && viewModel.IsActive)
            {
                this.busyDialog.Close();
            }
        }

        /// <summary>
        /// Instrument Status Check event.
        /// </summary>
        /// <param name="args">Event arguments.</param>
        private void CheckCoreEngineStatus(CoreEngineStatusCheckEventArgs args)
        {
            ViewModelBase viewModel = this.busyDialog as ViewModelBase;
            // Any core engine status check closes an active busy dialog in the same way as
            // ShowBusyDialogEvent.
            if (viewModel != null && viewModel.IsActive)
            {
                this.busyDialog.Close();
            }
        }
        /// <summary>
        /// Shows message dialog.
        /// </summary>
        /// <param name="args">event args reference.</param>
        private void ShowMessage(CoreEngineSynchronousMessageEventArguments args)
        {
            // Only user intervention messages are handled, and others are left untouched here. The
            // selected option is read after ShowDialog returns. A CancelOption closes the busy
            // dialog and publishes StopCalibrationEvent before args.Blocker is signalled, which
            // happens for every option.
            if (args.Message.IsUserInterventionMessage)
            {
                IRunMessageDialogViewModel localDialog = this.Container.Resolve<IRunMessageDialogViewModel>();
                localDialog.ShowDialog(args.Message);

                if (args.Message.SelectedOption is CancelOption)
                {
                    ViewModelBase viewModel = this.busyDialog as ViewModelBase;
                    if (viewModel != null && viewModel.IsActive)
                    {
                        this.busyDialog.Close();
                    }

                    // Stop the any further execution. 
                    this.eventAggregator.GetEvent<StopCalibrationEvent>().Publish(new StopCalibrationEventArgs());
                }

                args.Blocker.Set();
            }
        }

        /// <summary>
        /// Instrument Status Check event.
        /// </summary>
        /// <param name="args">Event arguments.</param>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // Any instrument state change closes an active busy dialog. Only a Valid state also
            // publishes whether a calibration exists and disables the three commands.
            if (this.busyDialog is ViewModelBase && (this.busyDialog as ViewModelBase).IsActive == true)
            {
                this.busyDialog.Close();
            }

            if (args.InstrumentState == InstrumentState.Valid)
            {
                this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(this.IsCalibrationExist));
                this.CalibrationButtonState = false;
                ReevaluateCommandsCanExecute();
            }
        }
        #endregion
        #region This function is overridden to give the to enable the  next button without performing calibration.
        /// <summary>
        /// Gets the possibility to enable skip button inprogress panel 
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                // Always true, so the wizard can move to this page without earlier steps being
                // performed.
                return true;
            }
        }
        #endregion

        /// <summary>
        /// Inidicates the necessary steps for the page.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return Labels.Calibration_ZCalibrationViewModel_StepMarker_lbl;
            }
        }

        /// <summary>
        /// Method to store the calibrated wells which are modified when the
        /// very first Z calibration popup come up to show on plate control
        /// </summary>
        /// <param name="wellControlTO">WellControlSummaryTO object</param>
        private void SetCalibratedWells(WellControlTO wellControlTO)
        {
            // A well whose label is in modifiedCalibratdWells gets the partial legend and has
            // IsAutoCalibrated cleared. Every other well is shown as calibrated. For example, with
            // list ["A1"], well A1 is partial and B1 calibrated. GetCalibratedWells must run
            // first, or the list is null.
            if (this.modifiedCalibratdWells.Contains(wellControlTO.WellPosition.Label))
            {
                wellControlTO.Legend = OrderType.IsCalibratedPartially;
                wellControlTO.IsAutoCalibrated = false;
            }
            else
            {
                wellControlTO.Legend = OrderType.IsCalibrated;
            }
        }

        /// <summary>
        /// Method to store the calibrated wells for custom plate which are modified when the
        /// very first Z calibration popup come up to show on plate control
        /// </summary>
        /// <param name="customPlateTO">TroughControlTO object</param>
        public void SetCalibratedWellsForCustom(TroughControlTO customPlateTO)
        {
            // The same rule as SetCalibratedWells, but for troughs, which have no automatic flag
            // to clear. It also needs modifiedCalibratdWells to have been built first.
            if (this.modifiedCalibratdWells.Contains(customPlateTO.TroughPosition.Label))
            {
                customPlateTO.Legend = OrderType.IsCalibratedPartially;
            }
            else
            {
                customPlateTO.Legend = OrderType.IsCalibrated;
            }
        }

        /// <summary>
        /// Method retrive calibration status and positions to highlight in control.
        /// </summary>
        private void GetCalibratedWells()
        {
            // A fresh copy is taken, so the legends are computed from a snapshot of
            // CalibrationPosition as it stood when the control data was built.
            this.modifiedCalibratdWells = new List<string>();
            this.modifiedCalibratdWells.AddRange(this.calibrationPosition);
        }

        /// <summary>
        /// The plate details are collected here.
        /// </summary>
        public void CreateDummyDataForInputPlateForPlate()
        {
            // The summary is rebuilt from scratch on each call. Each well gets an empty sample,
            // its diameter and a new position holding only label, PosX and PosY. PlateInformation
            // must already be loaded, or the loop throws.
            GetCalibratedWells();

            this.inputSampleList = new WellControlSummaryTO();
            WellControlTO wellControlTO;

            foreach (LiquidContainer container in this.PlateInformation.Wells)
            {
                wellControlTO = new WellControlTO
                {
                    Sample = new SampleTO()
                    {
                        Name = string.Empty,
                        Concentration = 0,
                        ConcentrationUnit = string.Empty,
                        Description = string.Empty
                    },

                    WellDiameter = container.Diameter,
                    WellPosition = new Position
                    {
                        Label = container.Position.Label,
                        PosX = container.Position.PosX,
                        PosY = container.Position.PosY
                    },
                };

                this.SetCalibratedWells(wellControlTO);
                this.InputSampleList.WellControlSummary.Add(wellControlTO);
            }

            this.OnPropertyChanged("InputSampleList");
        }

        /// <summary>
        /// The plate details are collected here.
        /// </summary>
        public void CreateDummyDataForInputPlateForTube()
        {
            GetCalibratedWells();

            this.inputSampleList = new WellControlSummaryTO();
            WellControlTO wellControlTO;

            // Tubes of the adapter are drawn as wells. The calibrated legend set in the
            // initializer is only a default, because SetCalibratedWells overwrites it for every
            // tube.
            foreach (LiquidContainer container in this.AdapterInformation.Tubes)
            {
                wellControlTO = new WellControlTO
                {
                    Sample = new SampleTO()
                    {
                        Name = string.Empty,
                        Concentration = 0,
                        ConcentrationUnit = string.Empty,
                        Description = string.Empty
                    },

                    WellDiameter = container.Diameter,
                    Legend = OrderType.IsCalibrated,
                    WellPosition = new Position
                    {
                        Label = container.Position.Label,
                        PosX = container.Position.PosX,
                        PosY = container.Position.PosY
                    },
                };

                this.SetCalibratedWells(wellControlTO);
                this.InputSampleList.WellControlSummary.Add(wellControlTO);
            }

            this.OnPropertyChanged("InputSampleList");
        }

        /// <summary> 
        /// Draws the Custom Plate in the Master.
        /// </summary>  
        private void CretaeDummyDataForCustomPlate()
        {
            GetCalibratedWells();

            this.customPlateList = new TroughAdapterTO();

            this.AdapterCombinations = new AdapterCombination();

            // Four trough positions, A04, A08, A12 and A16, are registered for the current
            // adapter. ExtendedTrough matches tubes to these labels.
            this.AdapterCombinations.Positions.Add(new TroughPosition(this.AdapterInformation.AdapterId, null, "A04", false, string.Empty, "abc"));
            this.AdapterCombinations.Positions.Add(new TroughPosition(this.AdapterInformation.AdapterId, null, "A08", false, string.Empty, "abc"));
            this.AdapterCombinations.Positions.Add(new TroughPosition(this.AdapterInformation.AdapterId, null, "A12", false, string.Empty, "abc"));
            this.AdapterCombinations.Positions.Add(new TroughPosition(this.AdapterInformation.AdapterId, null, "A16", false, string.Empty, "abc"));

            // This compares the worktable's own position, not the currentSteps captured at
            // activation. Only outside master calibration, and only for labware
            // "QIACUBEHTTUBEADAPTER12X4", are A08 and A16 marked extended. FirstOrDefault always
            // finds them because they were just added.
            if (this.SingleCalibrationWorkTableTO.CalibrateWorkTablePosition != Labels.Calibration_Socket_Master_lbl) //Not in master calibration
            {
                if (this.SingleCalibrationWorkTableTO.LabwareID == "QIACUBEHTTUBEADAPTER12X4")
                {
                    this.AdapterCombinations.Positions.Where(x => x.PositionLabel == "A08").FirstOrDefault().IsExtended = true;
                    this.AdapterCombinations.Positions.Where(x => x.PositionLabel == "A16").FirstOrDefault().IsExtended = true;
                }
            }

            // When any registered position of this adapter is extended, neighbouring tubes are
            // merged by ExtendedTrough. Otherwise every tube is drawn as its own trough.
            if (this.AdapterCombinations.Positions.Any(x => x.IsExtended && x.AdapterId == this.AdapterInformation.AdapterId)) // Checking is extended troughs exist on master.
            {
                this.ExtendedTrough();
            }
            else // No extended troughs. 
            {
                this.NotExtendedTrough();
            }
            this.OnPropertyChanged("CustomPlateList");
        }

        /// <summary>
        /// Creates dummy data for troughs if there are no extension (Extension value : false). 
        /// </summary>
        private void NotExtendedTrough()
        {
            // Each tube becomes one trough sized by its extents, and its position is converted to
            // a corner: x = PosX - ExtendX/2 and y = PosY + ExtendY/2. For example, PosX 10,
            // ExtendX 4, PosY 20 and ExtendY 6 give (8, 23). A tube whose label is in the modified
            // list gets the partial legend.
            TroughControlTO customTroughControlTO;
            double xCoordinate;
            double yCoordinate;

            foreach (Tube tube in this.AdapterInformation.Tubes)
            {
                customTroughControlTO = new TroughControlTO();
                customTroughControlTO.TroughWidth = tube.ExtendX;
                customTroughControlTO.TroughHeight = tube.ExtendY;
                customTroughControlTO.TroughName = tube.Position.Label;
                customTroughControlTO.IsShowToolTip = true;
                customTroughControlTO.IsReadOnly = true;
                customTroughControlTO.TroughBackgroundColor = System.Windows.Media.Colors.White;
                xCoordinate = tube.Position.PosX - tube.ExtendX / 2;
                yCoordinate = tube.Position.PosY + tube.ExtendY / 2;
                customTroughControlTO.TroughPosition = new Position { PosX = xCoordinate, PosY = yCoordinate };

                customTroughControlTO.Legend = OrderType.IsTroughCalibrated;

                if (this.modifiedCalibratdWells.Contains(tube.Position.Label))
                {
                    customTroughControlTO.Legend = OrderType.IsCalibratedPartially;
                }

                this.CustomPlateList.TroughAdapterSummaryTO.Add(customTroughControlTO);
            }
        }

        /// <summary>
        /// Creates dummy data for troughs if there are extension (Extension value : ture).
        /// </summary>
        private void ExtendedTrough()
        {
            // Each tube is looked up among the registered positions together with the tube after
            // it. If the next one is extended, this trough's width is the sum of both widths and
            // its height is the next tube's height. For example, with A08 and A16 extended, the
            // tubes A04, A08, A12 and A16 give two troughs, A04+A08 and A12+A16.
            int index;
            TroughPosition adapterPosition, nextAdapterPosition;
            TroughControlTO customTroughControlTO;
            double xCoordinate;
            double yCoordinate;

            foreach (Tube tube1 in this.AdapterInformation.Tubes)
            {
                // IndexOf finds the tube's own index, so the following tube is at index + 1. The
                // last tube has no successor and is never merged.
                index = this.AdapterInformation.Tubes.IndexOf(tube1);
                Tube nextTube = null;

                adapterPosition = this.AdapterCombinations.Positions.Where(x => x.PositionLabel == tube1.Position.Label && x.AdapterId == this.AdapterInformation.AdapterId).FirstOrDefault();

                if (this.AdapterInformation.Tubes.Count > index + 1)
                {
                    nextTube = this.AdapterInformation.Tubes[index + 1];
                    nextAdapterPosition = this.AdapterCombinations.Positions.Where(x => x.PositionLabel == nextTube.Position.Label && x.AdapterId == this.AdapterInformation.AdapterId).FirstOrDefault();
                }
                else
                {
                    nextAdapterPosition = null;
                }

                customTroughControlTO = new TroughControlTO();
                customTroughControlTO.IsShowToolTip = true;
                customTroughControlTO.IsReadOnly = true;
                customTroughControlTO.TroughBackgroundColor = System.Windows.Media.Colors.White;
                customTroughControlTO.Legend = OrderType.IsTroughCalibrated;

                if (this.modifiedCalibratdWells.Contains(tube1.Position.Label))
                {
                    customTroughControlTO.Legend = OrderType.IsCalibratedPartially;
                }

                // nextAdapterPosition is non-null only when nextTube was assigned, so nextTube is
                // never null inside this branch.
                if (nextAdapterPosition != null && nextAdapterPosition.IsExtended == true)
                {
                    customTroughControlTO.TroughWidth = tube1.ExtendX + nextTube.ExtendX;
                    customTroughControlTO.TroughHeight = nextTube.ExtendY;
                    customTroughControlTO.TroughName = tube1.Position.Label;
                    xCoordinate = tube1.Position.PosX - tube1.ExtendX / 2;
                    yCoordinate = tube1.Position.PosY + tube1.ExtendY / 2;
                    customTroughControlTO.TroughPosition = new Position { PosX = xCoordinate, PosY = yCoordinate }; ;
                }
                else
                {
                    customTroughControlTO.TroughWidth = tube1.ExtendX;
                    customTroughControlTO.TroughHeight = tube1.ExtendY;
                    customTroughControlTO.TroughName = tube1.Position.Label;
                    xCoordinate = tube1.Position.PosX - tube1.ExtendX / 2;
                    yCoordinate = tube1.Position.PosY + tube1.ExtendY / 2;
                    customTroughControlTO.TroughPosition = new Position { PosX = xCoordinate, PosY = yCoordinate }; ;
                }

                // A tube is added only if its label matches a registered position that is not
                // extended. Extended tubes are absorbed into the trough before them, and tubes
                // whose labels match no registered position are left out.
                if (adapterPosition != null && adapterPosition.IsExtended != true)
                {
                    this.CustomPlateList.TroughAdapterSummaryTO.Add(customTroughControlTO);
                }
            }
        }

        /// <summary>
        /// Display Adapter Control
        /// </summary>
        /// <param name="displaySocketNameForControl">Name of the Control to be shown</param>
        private void DisplaySocketControl(string displaySocketNameForControl)
        {
            // All five display flags are cleared first, so exactly one control flag is true when
            // this method finishes.
            this.MasterControl = false;
            this.CustomControl = false;
            this.CircularControl = false;
            this.StandardControl = false;
            this.TipRackControl = false;

            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "ADAPTER")
            {
                // For an adapter, a master position ("Master" or the master label) shows the
                // custom control. A Circular shape shows the circular control, Rectangle or Square
                // shows the standard grid, and any other shape falls back to the custom control.
                // Shapes are compared by their ToString text.
                if (displaySocketNameForControl == "Master" || displaySocketNameForControl == Labels.Calibration_Socket_Master_lbl)
                {
                    this.CustomControl = true;                    
                    this.CretaeDummyDataForCustomPlate();
                }
                else if (this.AdapterInformation.Shape.ToString() == "Circular")
                {
                    this.CircularControl = true;
                    // Tubes are counted except the one whose trimmed, upper-cased label equals the
                    // tip label. For example, nine tubes with one tip position give eight wells.
                    this.NumberOfWells = (from wells in this.AdapterInformation.Tubes where wells.Position.Label.Trim().ToUpper(CultureInfo.InvariantCulture) != Labels.Tip_Label select wells).Count();
                }
                else if (this.AdapterInformation.Shape.ToString() == "Rectangle" || this.AdapterInformation.Shape.ToString() == "Square")
                {
                    this.StandardControl = true;
                    // The grid size is the largest row and column number among the tubes. For
                    // example, rows 1–8 and columns 1–12 give an 8 by 12 grid. Max throws
                    // InvalidOperationException if the adapter has no tubes.
                    this.RowShapesInputCalibration = (from container in this.AdapterInformation.Tubes select container.Position.Row).Max();
                    this.ColShapesInputCalibration = (from container in this.AdapterInformation.Tubes select container.Position.Column).Max();
                    this.CreateDummyDataForInputPlateForTube();                   
                }
                else
                {
                    this.CustomControl = true;                    
                    this.CretaeDummyDataForCustomPlate();
                }
            }
            else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "PLATE")
            {
                // For a plate, only CustomTrough draws the custom control. Rectangle, Square and
                // every other shape use the standard grid.
                if (this.PlateInformation.Shape.ToString() == "Rectangle" || this.PlateInformation.Shape.ToString() == "Square")
                {
                    this.CreateControlForStandardPlate();
                }
                else if (this.PlateInformation.Shape.ToString() == "CustomTrough")
                {
                    this.CustomControl = true;                    
                    this.CretaeDummyDataForCustomPlate();
                }
                else
                {
                    this.CreateControlForStandardPlate();
                }
            }
            else
            {
                //For Tip Rack
                this.TipRackControl = true;
            }
        }

        /// <summary>
        /// Displays the standard plate control with the plate's rows and columns.
        /// </summary>
        private void CreateControlForStandardPlate()
        {
            this.StandardControl = true;
            // Rows and columns come from the largest well row and column, so a plate without wells
            // makes Max throw InvalidOperationException.
            this.RowShapesInputCalibration = (from container in this.PlateInformation.Wells select container.Position.Row).Max();
            this.ColShapesInputCalibration = (from container in this.PlateInformation.Wells select container.Position.Column).Max();
            this.CreateDummyDataForInputPlateForPlate();
        }

        /// <summary>
        /// Bind Adapter Information
        /// </summary>
        /// <param name="calibrationType">Calibration Type</param>
        private void GetSocketDetails(bool calibrationType)
        {
            // Runs synchronously on the thread that raised ShowCalibratePositionsEvent. It loads
            // the labware, fills CalibrationPosition and then picks the control. If a caught proxy
            // failure occurs, it is logged and DisplaySocketControl is skipped, so the previous
            // control stays shown.
            List<Position> calibratedPositions = null;

            // Get proxies reference.
            ICoreEngineLabwareManagementProxy coreEngineLabwareManagementProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
            ICoreEngineCalibrationProxy coreEngineCalibrationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();

            try
            {
                // Check whether the selected labare is Adapter or Plate
                if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "ADAPTER")
                {
                    // The master tube is read on every adapter load and kept for
                    // ShowCalibrationPosition, which swaps in its image for master calibration.
                    this.staticTube = coreEngineLabwareManagementProxy.GetTubeFromDB("A15_MasterTube", string.Empty);

                    // Get the Adapter from CoreEngine
                    this.AdapterInformation = coreEngineLabwareManagementProxy.GetAdapterFromDB(this.SingleCalibrationWorkTableTO.AdapterID);

                    // Get the Tube from CoreEngine
                    Tube tube = coreEngineLabwareManagementProxy.GetTubeFromDB(this.SingleCalibrationWorkTableTO.LabwareID, string.Empty);

                    // Store the image in SingleCalibrationWorkTableTO for showing in dashboard control.
                    this.SingleCalibrationWorkTableTO.LabwareImage.AddRange(tube.Image);

                    // false asks for manually calibrated positions and reads each position's
                    // Label. true asks for automatic calibration positions at the current
                    // worktable position and reads PositionLabel. The adapter query takes the
                    // adapter ID before the labware ID.
                    if (!calibrationType)
                    {
                        // This implies the wells that have been calibrated are found in this method.
                        this.CalibrationPosition.Clear();
                        calibratedPositions = coreEngineCalibrationProxy.GetManualZCalibrationPosition(string.Empty, this.SingleCalibrationWorkTableTO.AdapterID, this.SingleCalibrationWorkTableTO.LabwareID);
                        for (int numberOfCalibratedWells = 0; numberOfCalibratedWells < calibratedPositions.Count; numberOfCalibratedWells++)
                        {
                            this.CalibrationPosition.Add(calibratedPositions[numberOfCalibratedWells].Label);
                        }
                    }
                    else
                    {
                        this.CalibrationPosition.Clear();
                        List<WellIdentifier> autoCalibratedPositions = coreEngineCalibrationProxy.GetAdapterCalibrationPositions(this.currentSteps, this.SingleCalibrationWorkTableTO.AdapterID, this.SingleCalibrationWorkTableTO.LabwareID);
                        for (int numberOfCalibratedWells = 0; numberOfCalibratedWells < autoCalibratedPositions.Count; numberOfCalibratedWells++)
                        {
                            this.CalibrationPosition.Add(autoCalibratedPositions[numberOfCalibratedWells].PositionLabel);
                        }
                    }
                }
                else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType != "TROUGH")
                {
                    // Get the Plate from CoreEngine
                    this.PlateInformation = coreEngineLabwareManagementProxy.GetPlateFromDB(this.SingleCalibrationWorkTableTO.LabwareID);

                    // Store the image in SingleCalibrationWorkTableTO for showing in dashboard control.
                    this.SingleCalibrationWorkTableTO.LabwareImage.AddRange(this.PlateInformation.Image);

                    // The manual plate query takes the labware ID first and an empty third
                    // argument. The automatic query takes the labware ID, then the current
                    // worktable position, then the adapter ID.
                    if (!calibrationType)
                    {
                        // This implies the wells that have been calibrated are found in this method.
                        calibratedPositions = coreEngineCalibrationProxy.GetManualZCalibrationPosition(this.SingleCalibrationWorkTableTO.LabwareID, this.SingleCalibrationWorkTableTO.AdapterID, string.Empty);
                        this.CalibrationPosition.Clear();
                        for (int numberOfCalibratedWells = 0; numberOfCalibratedWells < calibratedPositions.Count; numberOfCalibratedWells++)
                        {
                            this.CalibrationPosition.Add(calibratedPositions[numberOfCalibratedWells].Label);
                        }
                    }
                    else
                    {
                        this.CalibrationPosition.Clear();
                        List<WellIdentifier> autoCalibratedPositions = coreEngineCalibrationProxy.GetPlateCalibrationPositions(this.SingleCalibrationWorkTableTO.LabwareID, this.currentSteps, this.SingleCalibrationWorkTableTO.AdapterID);
                        for (int numberOfCalibratedWells = 0; numberOfCalibratedWells < autoCalibratedPositions.Count; numberOfCalibratedWells++)
                        {
                            this.CalibrationPosition.Add(autoCalibratedPositions[numberOfCalibratedWells].PositionLabel);
                        }
                    }
                }

                // The control is chosen only after CalibrationPosition is filled, because building
                // the control data copies that list into the legends.
                this.DisplaySocketControl(this.currentSteps);
            }
            catch (EndpointNotFoundException endpointFindExp)
            {
                this.GetLogger().Log(RalsatraLogCategory.Event, endpointFindExp);
            }
            catch (TimeoutException timeoutExpe)
            {
                this.GetLogger().Log(RalsatraLogCategory.Event, timeoutExpe);
            }
            catch (CommunicationException communicationExp)
            {
                this.GetLogger().Log(RalsatraLogCategory.Event, communicationExp);
            }
            finally
            {
                this.CloseConnection(coreEngineLabwareManagementProxy);
            }
        }

        /// <summary>
        /// This passes the calibration kind(Auto/Manual) to the viewmodel.
        /// </summary>
        /// <param name="args">event args</param>
        public void ShowCalibrationPosition(ShowCalibratePositionsEventArgs args)
        {
            // The event's flag becomes the calibration kind, and the labware is loaded before the
            // information text changes, so the text is not updated if loading throws an exception
            // that is not caught.
            this.CalibrationKind = args.WellPosition;
            this.GetSocketDetails(this.CalibrationKind);
            
            if (this.CalibrationKind == true)
            {
                this.InformationText = Labels.Calibration_ZCalibrationAuto_QCHT_Info_lbl; 
            }
            else
            {
                this.InformationText = Labels.Calibration_ZCalibrationManual_QCHT_Info_lbl; 
            }

            // For the master position with labware "A15_MasterTube", the labware images are
            // replaced by the master tube's image. This needs staticTube, which only the "ADAPTER"
            // branch of GetSocketDetails loads.
            if (this.SingleCalibrationWorkTableTO.CalibrateWorkTablePosition == Labels.Calibration_Socket_Master_lbl 
                    && this.SingleCalibrationWorkTableTO.LabwareID == "A15_MasterTube")
            {
                // Clearing first removes the images that GetSocketDetails appended, so only the
                // master tube image remains.
                this.SingleCalibrationWorkTableTO.LabwareImage.Clear();
                this.SingleCalibrationWorkTableTO.LabwareImage.AddRange(staticTube.Image);
            }
        }
    }
}
