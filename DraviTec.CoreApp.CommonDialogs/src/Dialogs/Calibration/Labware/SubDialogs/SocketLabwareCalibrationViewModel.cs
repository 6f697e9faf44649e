/*
 * Drives one wizard page that calibrates the XY position of the labware in a single worktable
 * socket. The labware can be tubes in an adapter, a plate, or a tip rack. Initialize and
 * InitializeRegions must run first, because OnActivate and OnViewLoaded read the calibration
 * transfer object and the region name they store. On activation the page loads the socket's
 * adapter, plate or tip rack through the labware proxy, picks one display control by labware type
 * and shape, and builds its well list, marking manually calibrated positions with their own
 * legend. A PerformCalibrationClickEvent moves the robot to the socket on a background task, and
 * the three commands then test or fetch a tip, cancel, or save the position. Each background task
 * shows the progress dialog first and closes it by publishing ShowBusyDialogEvent from its finally
 * block.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;    
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.Controls;
    using DraviTec.CoreApp.Controls.ObjectModel;
    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.Calibration;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.Common.ObjectModel.Worktable;
    using SystemColors = System.Windows.Media.Colors;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Position = DraviTec.Common.ObjectModel.Worktable.Position;

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "mc : Required")]
    public partial class SocketLabwareCalibrationViewModel : FlexiblePageViewModelBase, ISocketLabwareCalibrationViewModel
    {
        #region Fields 
        /// <summary>
        /// Tip rack read from the database in OnActivate or UpdateWorkTableOnlyForTipRack. Its
        /// positions are marked as holding tips while the page is active and cleared again in
        /// OnDeactivate.
        /// </summary>
        private TipRack tipRackInformation;
        /// <summary>
        /// Aggregator used for every subscription and publication on this page; it must be set
        /// before OnPrepare runs.
        /// </summary>
        private IEventAggregator eventAggregator;
        private WorkTableTO worktableTO;
        private string regionName;
        /// <summary>
        /// Child view model for pipettor position. OnViewLoaded resolves it once and reuses it on
        /// later loads, and the lifecycle overrides forward activate, deactivate and release to it.
        /// </summary>
        private IPipettorPositionViewModel pipettorPositionViewModel;
        /// <summary>
        /// Backing flag for CalibrationButtonState, which is the only condition of
        /// SaveXYPositionCommand.
        /// </summary>
        private bool isCalibrationButtonStateChanged;
        private bool isAdapterVisible;
        private bool doNotShowLabware;
        private string genericButtonName;
        /// <summary>
        /// Progress dialog shown before each background proxy call; ShowBusyDialog, ShowMessage,
        /// OnInstrumnetStateChange and CheckCoreEngineStatus close it when it is active.
        /// </summary>
        private IBusyDialogViewModel progressDialog;
        /// <summary>
        /// Socket name copied from the transfer object at the start of OnActivate. It is passed to
        /// every robot and calibration proxy call, and DisplaySocketControl compares it with the
        /// dilution and master mix sockets.
        /// </summary>
        private string calibrateWorkTablePosition;
        private bool masterControl;
        private WellControlSummaryTO plateWellList;
        private WellMixPlateSummaryTO mixedListOfWells;
        private DraviTec.Common.ObjectModel.Worktable.Adapter adapterInformation;
        private bool customControlSelection;
        private DraviTec.Common.ObjectModel.Worktable.Plate plateInformation;
        private bool standardControlSelection;
        private bool circularControlSelection;
        private bool isShowWellLabelsCustom;
        private int numberOfWells;
        private bool tipRackControl;
        private int rowShapesInputCalibration;
        private int colShapesInputCalibration;
        private CustomPlateSummaryTO customPlateList;
        private double originX;
        private double originY;
        /// <summary>
        /// Labels of manually calibrated positions. GetSocketDetails appends to this list through
        /// the ManualCalibrationPosition getter, and GetCalibratedWells copies it before each
        /// display list is built.
        /// </summary>
        private List<string> manualCalibrationPosition;
        /// <summary>
        /// Adapter positions, filled only by the plate branch of GetSocketDetails; the circular
        /// tube display reads their count only when the list is non-null.
        /// </summary>
        private List<Position> sampleAdapterPositions;
        private bool isLabwareVisible;
        private IErrorDialogViewModel errorDialog;
        private bool isCalibrationExist;
        private IRalsatraObservableList<string> inputWellPositionsList;
        private bool isGetNewTipEnable;
        private bool isCancelEnable;
        /// <summary>
        /// Pairs the socket name with the tip rack so that UpdateWorkTableWithSocket can push the
        /// tip availability of the rack to the run control proxy.
        /// </summary>
        private WorktableSocket worktableSocket;
        /// <summary>
        /// Working copy of the manual labels, rebuilt by GetCalibratedWells; the SetCalibratedWells
        /// helpers decide each legend by whether an entry's label is in this list.
        /// </summary>
        private List<string> manualCalibratedPositions;
        /// <summary>
        /// Placeholder one-entry list built by CreateDummyDataForTipRack for the tip rack display.
        /// </summary>
        private WellControlSummaryTO tipRackAssignment;
        /// <summary>
        /// Calibration request from Initialize, holding the labware type, labware and adapter IDs,
        /// socket position and worktable; almost every method reads it.
        /// </summary>
        private CalibrationWorkTableTO calibrationWorkTableTO;
        #endregion

        #region Properties
        /// <summary>
        /// The setter raises a change notification even when the value is unchanged.
        /// DisplaySocketControl resets the value to true and hides labels for circular, striped and
        /// other custom shapes.
        /// </summary>
        public bool IsShowWellLabelsCustom
        {
            get
            {
                return isShowWellLabelsCustom;
            }

            set
            {
                isShowWellLabelsCustom = value;
                this.OnPropertyChanged("IsShowWellLabelsCustom");
            }
        }

        /// <summary>
        /// Only condition of GetNewTipCommand. For a tip rack the setting follows
        /// IsCalibrationExist after cancel and save, so the tip pickup test is offered only for a
        /// calibrated rack.
        /// </summary>
        public bool IsGetNewTipEnable
        {
            get
            {
                return this.isGetNewTipEnable;
            }

            set
            {
                if (this.isGetNewTipEnable != value)
                {
                    isGetNewTipEnable = value;
                    this.OnPropertyChanged("IsGetNewTipEnable");
                }
            }
        }

        /// <summary>
        /// Only condition of CancelCommand. It turns true when a calibration move is started and
        /// false after cancel, save or an idle instrument state.
        /// </summary>
        public bool IsCancelEnable
        {
            get
            {
                return this.isCancelEnable;
            }

            set
            {
                if (this.isCancelEnable != value)
                {
                    this.isCancelEnable = value;
                    this.OnPropertyChanged("IsCancelEnable");
                }
            }
        }

        /// <summary>
        /// The page publishes this value in PerformCalibrationChangedEventArgs on cancel and on
        /// idle, so listeners learn whether a saved calibration still stands. A save sets it to
        /// true.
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
        /// Initialize makes this false only for TubeControl; plates, tip racks and other types show
        /// the labware.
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
                    OnPropertyChanged("IsLabwareVisible");
                }
            }
        }

        /// <summary>
        /// Gets manual calibrated positions
        /// </summary>
        public List<string> ManualCalibrationPosition
        {
            // There is no setter. The getter returns the list itself, so GetSocketDetails adds
            // labels straight into this field's list.
            get
            {
                return this.manualCalibrationPosition;
            }
        }       
        
        /// <summary>
        ///  Gets or sets adapter information
        /// </summary>
        public DraviTec.Common.ObjectModel.Worktable.Adapter AdapterInformation
        {
            // Adapter read in GetSocketDetails. The tube display builders take its tubes, origin
            // and shape from here.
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
        ///  Gets or sets plate information
        /// </summary>
        public DraviTec.Common.ObjectModel.Worktable.Plate PlateInformation
        {
            // Plate read in the non-tube, non-tip-rack branch of GetSocketDetails; its shape and
            // wells drive the plate displays.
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
        /// Gets or sets value of the OriginX for adapter or plate
        /// </summary>
        public double OriginX
        {
            // The mix and custom builders copy the origin from the adapter or the plate, so the
            // control can place wells relative to it.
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
        /// Gets or sets value of the OriginY for adapter or plate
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
        /// Gets or sets value of the rowshapes
        /// </summary>
        public int RowShapesInputCalibration
        {
            // Highest Row found among the tubes or wells, set only for the standard display. For
            // example, rows 1 to 8 give 8. The setter raises a change notification even when the
            // value is unchanged.
            get
            {
                return this.rowShapesInputCalibration;
            }

            set
            {
                this.rowShapesInputCalibration = value;
                this.OnPropertyChanged("RowShapesInputCalibration");
            }
        }

        /// <summary>
        /// Gets or sets value of the colshapes
        /// </summary>
        public int ColShapesInputCalibration
        {
            // Highest Column found among the tubes or wells. For example, columns 1 to 12 give 12.
            // It is set only for the standard display.
            get
            {
                return this.colShapesInputCalibration;
            }

            set
            {
                this.colShapesInputCalibration = value;
                this.OnPropertyChanged("ColShapesInputCalibration");
            }
        }
        
        /// <summary>
        /// Get or set the number of wells for customize control
        /// </summary>
        public int NumberOfWells
        {
            // Set only for a circular tube adapter, from the count of sampleAdapterPositions when
            // that list exists.
            get
            {
                return this.numberOfWells;
            }

            set
            {
                if (this.numberOfWells != value)
                {
                    this.numberOfWells = value;
                    this.OnPropertyChanged("NumberOfWells");
                }
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating whether custom object is required for calibration
        /// </summary>
        public bool CustomTubeControl
        {
            // One of five display selectors. DisplaySocketControl clears all five and then sets at
            // most one of them, so the view shows a single control.
            get
            {
                return this.customControlSelection;
            }

            set
            {
                if (this.customControlSelection != value)
                {
                    this.customControlSelection = value;
                    this.OnPropertyChanged("CustomTubeControl");
                }
            }
        }

        /// <summary>
        /// Selected only for tube labware in the dilution or master mix socket, which shows the mix
        /// plate list.
        /// </summary>
        public bool MasterControl
        {
            get
            {
                return masterControl;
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
        /// Selected for plates and adapters whose shape is REGULAR or SQUARED; these use the row
        /// and column grid.
        /// </summary>
        public bool StandardControl
        {
            get
            {
                return this.standardControlSelection;
            }

            set
            {
                if (this.standardControlSelection != value)
                {
                    this.standardControlSelection = value;
                    this.OnPropertyChanged("StandardControl");
                }
            }
        }

        /// <summary>
        /// Selected only for tube adapters whose shape is CIRCULAR.
        /// </summary>
        public bool CircularControl
        {
            get
            {
                return this.circularControlSelection;
            }

            set
            {
                if (this.circularControlSelection != value)
                {
                    this.circularControlSelection = value;
                    this.OnPropertyChanged("CircularControl");
                }
            }
        }

        /// <summary>
        /// Selected for any labware type that is neither TubeControl nor PlateControl.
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
        /// Gets or sets the collection of wells for the standard well control DP
        /// </summary>
        public WellControlSummaryTO InputSampleList
        {
            // A null value is ignored. The builders replace the field directly and then raise the
            // notification themselves.
            get
            {
                return this.plateWellList;
            }

            set
            {
                if (value != null)
                {
                    this.plateWellList = value;
                    this.OnPropertyChanged("InputSampleList");
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of wells for the Mix well control on left side of main window
        /// </summary>
        public WellMixPlateSummaryTO MixedPlateListSocket
        {
            // Filled by CreateDummyDataForMixPlate for the master control.
            get
            {
                return this.mixedListOfWells;
            }

            set
            {
                if (this.mixedListOfWells != value)
                {
                    this.mixedListOfWells = value;
                    this.OnPropertyChanged("MixedPlateListSocket");
                }
            }
        }    
        
        /// <summary>
        /// Initialize keeps this the inverse of IsAdapterVisible; it is true only when the adapter
        /// name is "NoneAdapter".
        /// </summary>
        public bool DoNotShowLabware
        {
            get
            {
                return this.doNotShowLabware;
            }

            set
            {
                if (this.doNotShowLabware != value)
                {
                    this.doNotShowLabware = value;
                    this.OnPropertyChanged("DoNotShowLabware");
                }
            }
        }

        /// <summary>
        /// False only when Initialize sees the "NoneAdapter" adapter name.
        /// </summary>
        public bool IsAdapterVisible
        {
            get
            {
                return this.isAdapterVisible;
            }

            set
            {
                if (this.isAdapterVisible != value)
                {
                    this.isAdapterVisible = value;
                    this.OnPropertyChanged("IsAdapterVisible");
                }
            }
        }

        /// <summary>
        /// Copied from the transfer object in Initialize for the worktable view.
        /// </summary>
        public WorkTableTO WorktableTO
        {
            get
            {
                return this.worktableTO;
            }

            set
            {
                this.worktableTO = value;
                this.OnPropertyChanged("WorktableTO");
            }
        }

        /// <summary>
        /// The Save command's condition. SetButtonState sets it to true when a calibration move
        /// starts; cancel, save and an idle instrument state clear it.
        /// </summary>
        public bool CalibrationButtonState
        {
            get
            {
                return this.isCalibrationButtonStateChanged;
            }

            set
            {
                if (this.isCalibrationButtonStateChanged != value)
                {
                    this.isCalibrationButtonStateChanged = value;
                    this.OnPropertyChanged("CalibrationButtonState");
                }
            }
        }

        /// <summary>
        /// Set by InitializeRegions and passed to the pipettor child's Prepare in OnViewLoaded, so
        /// it must be set before the view loads.
        /// </summary>
        public string RegionName
        {
            get
            {
                return this.regionName;
            }

            set
            {
                if (this.regionName != value)
                {
                    this.regionName = value;
                    this.OnPropertyChanged("RegionName");
                }
            }
        }
                
        /// <summary>
        /// The setter raises no change notification; the value is only read by code, never bound.
        /// </summary>
        public CalibrationWorkTableTO SingleCalibrationWorkTableTO
        {
            get
            {
                return this.calibrationWorkTableTO;
            }

            set
            {
                this.calibrationWorkTableTO = value;
            }
        }

        /// <summary>
        /// Caption of the get-tip button. Initialize chooses the tip pickup test label for tip
        /// racks and the get new tip label otherwise. The caption is also written to the log when
        /// the button is clicked.
        /// </summary>
        public string DisplayButtonName
        {
            get
            {
                return this.genericButtonName;
            }

            set
            {
                if (this.genericButtonName != value)
                {
                    this.genericButtonName = value;
                    this.OnPropertyChanged("DisplayButtonName");
                }
            }
        }

        /// <summary>
        /// Filled by the two custom builders for custom and circular displays.
        /// </summary>
        public CustomPlateSummaryTO CustomPlateList
        {
            get
            {
                return this.customPlateList;
            }

            set
            {
                this.customPlateList = value;
                this.OnPropertyChanged("CustomPlateList");
            }
        }

        /// <summary>
        /// Gets or sets input well positions for calibration, like wells of plate or adapter
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "NM: Setter required for plate controls to implement RW property which trigger applytemplate of control.")]
        public IRalsatraObservableList<string> InputWellPositionsList
        {
            // A null value is ignored, so the list keeps its last non-null instance.
            get
            {
                return this.inputWellPositionsList;
            }

            set
            {
                if (value != null)
                {
                    this.inputWellPositionsList = value;
                    this.OnPropertyChanged("InputWellPositionsList");
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// These two subscriptions last from prepare to release, not from activate to deactivate.
        /// Instrument and engine status changes can therefore close the progress dialog even while
        /// the page is inactive. OnRelease removes them.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumnetStateChange);
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.CheckCoreEngineStatus);
        }

        /// <summary>
        /// The base call runs first. The child is resolved, prepared with RegionName and set to the
        /// socket XY buttons only on the first load; later loads just activate it again when it
        /// allows that.
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            if (this.pipettorPositionViewModel == null)
            {
                this.pipettorPositionViewModel = this.Container.Resolve<IPipettorPositionViewModel>();
                this.pipettorPositionViewModel.Prepare(this.ScopedRegionManager, RegionName);
                this.pipettorPositionViewModel.SelectionButtons(ChooseDisplayButton.XYSocket, false);
            }

            if (this.pipettorPositionViewModel != null && this.pipettorPositionViewModel.CanActivate)
            {
                this.pipettorPositionViewModel.Activate();
            }
        }

        /// <summary>
        /// The per-activation subscriptions here are undone in OnDeactivate. The socket name is
        /// copied before GetSocketDetails because DisplaySocketControl compares it with the mix
        /// sockets.
        /// </summary>
        protected override void OnActivate()
        {
            RalsatraMessage message = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Calibration_OnActivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Method, message);
            base.OnActivate();            
            // Each activation starts with Save, Cancel and get-tip disabled. Only the tip rack
            // branch below re-enables get-tip.
            this.CalibrationButtonState = false;
            this.IsGetNewTipEnable = false;
            this.IsCancelEnable = false;
            this.calibrateWorkTablePosition = this.SingleCalibrationWorkTableTO.CalibrateWorkTablePosition;
            eventAggregator.GetEvent<PerformCalibrationClickEvent>().Subscribe(this.OnPerformCalibrationClick);
            eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(this.ShowMessage);
            eventAggregator.GetEvent<ShowBusyDialogEvent>().Subscribe(this.ShowBusyDialog);
            // Loads labware from the database, fills ManualCalibrationPosition and chooses the
            // display control; proxy failures are logged inside and do not stop activation.
            this.GetSocketDetails();
            // This reads the backing field. For an already calibrated tip rack the page enables
            // the pickup test and marks every rack position as holding a tip on the worktable.
            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "TipRackControl" && this.isCalibrationExist)
            {                
                this.IsGetNewTipEnable = true;
                // This second fetch of the rack keeps its own instance in tipRackInformation,
                // because OnDeactivate later flips the same Position objects back.
                var proxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
                this.tipRackInformation = proxy.GetTipRackFromDB(this.SingleCalibrationWorkTableTO.LabwareID);
                this.CloseConnection(proxy);
                if (this.tipRackInformation != null)
                {
                    foreach (Position position in this.tipRackInformation.PositionList)
                    {
                        position.IsTipAvailable = true;
                    }

                    this.worktableSocket = new WorktableSocket()
                    {
                        SocketName = this.calibrateWorkTablePosition,
                        SocketContent = this.tipRackInformation
                    };

                    this.worktableSocket.SocketContent = this.tipRackInformation;
                    // Each proxy is closed right after its single call.
                    var proxy2 = this.Container.Resolve<ICoreEngineRunControlProxy>();
                    proxy2.UpdateWorkTableWithSocket(this.worktableSocket);
                    this.CloseConnection(proxy2);
                }
            }

            // The three flags may have changed above, so the bindings and command states are
            // refreshed.
            this.ReevaluateCommandsCanExecute();
        }

        protected override void OnDeactivate()
        {
            // The proxy is resolved before the branch and closed after it, whether or not the tip
            // rack update runs.
            var proxy2 = this.Container.Resolve<ICoreEngineRunControlProxy>();
            RalsatraMessage message = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Calibration_OnDeactivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Method, message);
            base.OnDeactivate();
            // These match the three subscriptions added in OnActivate. Prepare-time subscriptions
            // stay until OnRelease.
            eventAggregator.GetEvent<PerformCalibrationClickEvent>().Unsubscribe(this.OnPerformCalibrationClick);
            eventAggregator.GetEvent<ShowBusyDialogEvent>().Unsubscribe(this.ShowBusyDialog);
            eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(this.ShowMessage);
            // This undoes the tip availability set in OnActivate or UpdateWorkTableOnlyForTipRack.
            // Every rack position is marked as having no tip and the socket is pushed to the run
            // control again.
            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "TipRackControl" && this.tipRackInformation != null)
            {
                foreach (Position position in this.tipRackInformation.PositionList)
                {
                    position.IsTipAvailable = false;
                }

                this.worktableSocket.SocketContent = this.tipRackInformation;
                proxy2.UpdateWorkTableWithSocket(this.worktableSocket);
            }

            this.CloseConnection(proxy2);
            // The pipettor child follows the page into deactivation when it allows that.
            if (this.pipettorPositionViewModel != null && this.pipettorPositionViewModel.CanDeactivate)
            {
                this.pipettorPositionViewModel.Deactivate();
            }
        }

        /// <summary>
        /// Removes the two subscriptions added in OnPrepare and releases the pipettor child when it
        /// allows that.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumnetStateChange);
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.CheckCoreEngineStatus);
            if (this.pipettorPositionViewModel != null && this.pipettorPositionViewModel.CanRelease)
            {
                this.pipettorPositionViewModel.Release();
            }
        }

        /// <summary>
        /// Equals is called on SelectedLabwareType and AdapterName, so both must be non-null. For
        /// example, "TubeControl" with "NoneAdapter" gives the get new tip label, hidden labware,
        /// hidden adapter and DoNotShowLabware set to true.
        /// </summary>
        public void Initialize(CalibrationWorkTableTO calibrationWorkTableTO)
        {
            this.SingleCalibrationWorkTableTO = calibrationWorkTableTO;
            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("TipRackControl"))
            {
                this.DisplayButtonName = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_TipRack_TestTipPickUp_btn;
                this.IsLabwareVisible = true;
            }
            else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("TubeControl"))
            {
                this.DisplayButtonName = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Socket_GetNewTip_btn;                
                this.IsLabwareVisible = false;
            }
            else
            {
                this.DisplayButtonName = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Socket_GetNewTip_btn;                
                this.IsLabwareVisible = true;
            }

            this.WorktableTO = this.SingleCalibrationWorkTableTO.WorkTableTO;
            // Any adapter name other than "NoneAdapter" shows the adapter and the labware layer.
            if (this.SingleCalibrationWorkTableTO.AdapterName.Equals("NoneAdapter"))
            {
                this.IsAdapterVisible = false;
                this.DoNotShowLabware = true;
            }
            else
            {
                this.IsAdapterVisible = true;
                this.DoNotShowLabware = false;
            }
        }

        /// <summary>
        /// Only stores the name. It takes effect when OnViewLoaded first prepares the pipettor
        /// child.
        /// </summary>
        public void InitializeRegions(string regionNameValue)
        {
            this.RegionName = regionNameValue;
        }

        /// <summary>
        /// Tests the tip pickup for tip racks and fetches a new tip otherwise; IsGetNewTipEnable
        /// controls whether it can execute.
        /// </summary>
        public RalsatraCommand GetNewTipCommand { get; private set; }

        /// <summary>
        /// Discards an unsaved calibration move; IsCancelEnable controls whether it can execute.
        /// </summary>
        public RalsatraCommand CancelCommand { get; private set; }

        /// <summary>
        /// Stores the current XY position for the socket's labware; CalibrationButtonState controls
        /// whether it can execute.
        /// </summary>
        public RalsatraCommand SaveXYPositionCommand { get; private set; }

        /// <summary>
        /// Method for creates the commands to be intended for to button
        /// </summary>
        private void CreateLocalCommands()
        {
            // Each command pairs an execute handler with a can-execute handler that reads one
            // flag. These commands must exist before ReevaluateCommandsCanExecute runs, because
            // that method raises CanExecuteChanged on all three.
            this.GetNewTipCommand = new RalsatraCommand(this, this.OnGetNewTipCommandExecute, this.OnGetNewTipCommandCanExecute);

            this.CancelCommand = new RalsatraCommand(this, this.OnCancelCommandExecute, this.OnCancelCommandCanExecute);

            this.SaveXYPositionCommand = new RalsatraCommand(this, this.OnSaveXYPositionExecute, this.OnSaveXYPositionCanExecute);
        }

        /// <summary>
        /// The robot proxy is resolved and the progress dialog is shown on the calling thread; only
        /// the proxy call runs in the background task.
        /// </summary>
        private void OnGetNewTipCommandExecute(EmptyCommandArgument args)
        {
            RalsatraMessage ralsatraMessage = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, this.DisplayButtonName);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Method, ralsatraMessage);
            var coreEngineInstrumentConfigurationProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
            this.progressDialog.Show(DraviTec.CoreApp.CommonDialogs.Resources.Messages.Move_Confirmation_msg);
            Task.Factory.StartNew(
                () =>
                    {
                        try
                        {
                            // Tip racks run a pickup test at this socket with the rack's labware
                            // ID; every other labware type asks for a new tip through
                            // GetNewTipOfCapacity.
                            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("TipRackControl"))
                            {
                                coreEngineInstrumentConfigurationProxy.TestTipPickup(this.calibrateWorkTablePosition, this.SingleCalibrationWorkTableTO.LabwareID);
                            }
                            else
                            {
                                coreEngineInstrumentConfigurationProxy.GetNewTipOfCapacity(200);
                            }
                        }
                        catch (EndpointNotFoundException exception)
                        {
                            this.GetLogger().Log(RalsatraLogCategory.Method, exception);
                        }
                        catch (CommunicationException exception)
                        {
                            this.GetLogger().Log(RalsatraLogCategory.Method, exception);
                        }
                        catch (TimeoutException exception)
                        {
                            this.GetLogger().Log(RalsatraLogCategory.Method, exception);
                        }
                        finally
                        {
                            // The proxy is closed and the progress dialog is closed through
                            // ShowBusyDialog in finally, whether the call returned or threw.
                            this.CloseConnection(coreEngineInstrumentConfigurationProxy);
                            this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                        }
                    });
            // This runs as soon as the task is scheduled, not when it finishes; the button flags
            // are not changed by this command.
            this.ReevaluateCommandsCanExecute();
        }

        private bool OnGetNewTipCommandCanExecute(EmptyCommandArgument args)
        {
            return this.IsGetNewTipEnable;
        }

        /// <summary>
        /// Restores the page to its state before the move. The published flag tells listeners
        /// whether a stored calibration still exists, and the unsaved-data marker is cleared.
        /// </summary>
        private void OnCancelCommandExecute(EmptyCommandArgument args)
        {
            RalsatraMessage ralsatraMessage = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Socket_Cancel_btn);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Method, ralsatraMessage);
            this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(this.IsCalibrationExist));
            CalibrationUnsavedData.IsUnsavedData = false;
            // IsPageValid ends as false, after being set to true first, unless a calibration
            // already exists. For example, with no saved calibration the page is invalid and all
            // three buttons are disabled.
            this.IsPageValid = true;
            this.IsPageValid = false;
            if (this.IsCalibrationExist)
            {
                this.IsPageValid = true;
            }

            this.IsCancelEnable = false;
            this.IsGetNewTipEnable = false;
            this.CalibrationButtonState = false;
            // For a calibrated tip rack the pickup test stays available after cancel; other
            // labware types keep get-tip disabled.
            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("TipRackControl"))
            {
                this.IsGetNewTipEnable = this.IsCalibrationExist ? true : false;
            }

            this.ReevaluateCommandsCanExecute();
        }

        private bool OnCancelCommandCanExecute(EmptyCommandArgument args)
        {
            return this.IsCancelEnable;
        }

        /// <summary>
        /// The user name is read on the calling thread before the task starts and is passed with
        /// every save call.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "AP:Required")]
        private void OnSaveXYPositionExecute(EmptyCommandArgument args)
        {
            RalsatraMessage ralsatraMessage = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Socket_SavePos_btn);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Method, ralsatraMessage);
            CalibrationUnsavedData.IsUnsavedData = false;
            string userName = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName;
            var coreEngineInstrumentConfigurationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();
            this.progressDialog.Show(DraviTec.CoreApp.CommonDialogs.Resources.Messages.Move_Confirmation_msg);
            Task.Factory.StartNew(
                () =>
                    {
                     try
                     {
                         // Plates without an adapter ID save a plate calibration keyed by labware
                         // ID. A plate with an adapter saves the adapter calibration keyed by
                         // adapter ID, as tubes do. Tip racks save keyed by labware ID.
                         if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("PlateControl"))
                         {
                             if (string.IsNullOrEmpty(this.SingleCalibrationWorkTableTO.AdapterID))
                             {
                                 coreEngineInstrumentConfigurationProxy.SaveOrUpdatePlateXYCalibration(this.calibrateWorkTablePosition, this.SingleCalibrationWorkTableTO.LabwareID, userName);
                             }
                             else
                             {
                                 coreEngineInstrumentConfigurationProxy.SaveOrUpdateAdapterXYCalibration(this.calibrateWorkTablePosition, this.SingleCalibrationWorkTableTO.AdapterID, userName);
                             }
                         }
                         else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("TubeControl"))
                         {
                             coreEngineInstrumentConfigurationProxy.SaveOrUpdateAdapterXYCalibration(this.calibrateWorkTablePosition, this.SingleCalibrationWorkTableTO.AdapterID, userName);
                         }
                         else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("TipRackControl"))
                         {
                             coreEngineInstrumentConfigurationProxy.SaveOrUpdateTipRackCalibration(this.calibrateWorkTablePosition, this.SingleCalibrationWorkTableTO.LabwareID, userName);
                         }

                         // Published only when the save call above returned without an exception.
                         // A labware type not matched above makes no save call but still publishes
                         // true.
                         this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(true));
                     }
                     catch (EndpointNotFoundException exception)
                     {
                         this.GetLogger().Log(RalsatraLogCategory.Method, exception);
                     }
                     catch (CommunicationException exception)
                     {
                         this.GetLogger().Log(RalsatraLogCategory.Method, exception);
                     }
                     catch (TimeoutException exception)
                     {
                         this.GetLogger().Log(RalsatraLogCategory.Method, exception);
                     }
                     finally
                     {
                         this.CloseConnection(coreEngineInstrumentConfigurationProxy);
                         this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                     }
                    });
            // These flags are set on the calling thread right after the task is scheduled, before
            // the background save has finished.
            this.IsPageValid = true;
            this.CalibrationButtonState = false;
            this.IsCancelEnable = false;
            this.IsGetNewTipEnable = false;
            this.IsCalibrationExist = true;
            // After a save only a tip rack gets the pickup test back; the other buttons stay
            // disabled until the next calibration move.
            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "TipRackControl")
            {
                this.IsGetNewTipEnable = true;
            }

            this.ReevaluateCommandsCanExecute();
        }

        private bool OnSaveXYPositionCanExecute(EmptyCommandArgument args)
        {
            return this.CalibrationButtonState;
        }

        /// <summary>
        /// The property notifications refresh controls bound to the flags directly. The
        /// CanExecuteChanged calls make buttons bound to the commands query the can-execute methods
        /// again, and those methods read the same flags.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            this.OnPropertyChanged("CalibrationButtonState");
            this.OnPropertyChanged("IsCancelEnable");
            this.OnPropertyChanged("IsGetNewTipEnable");
            this.GetNewTipCommand.RaiseCanExecuteChanged();
            this.CancelCommand.RaiseCanExecuteChanged();
            this.SaveXYPositionCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// SetButtonState runs first and enables Save, Cancel and get-tip, and marks unsaved data.
        /// For tip racks the rack is then read synchronously on this thread, which disables get-tip
        /// again and prepares worktableSocket for the task.
        /// </summary>
        private void OnPerformCalibrationClick(PerformCalibrationClickEventArgs args)
        {
            this.SetButtonState();
            var coreEngineInstrumentConfigurationProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
            var coreEngineRunControlProxy = this.Container.Resolve<ICoreEngineRunControlProxy>();
            // All three proxies stay open for the task and are closed in its finally block.
            var coreEngineCalibrationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();
            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "TipRackControl")
            {
                 this.UpdateWorkTableOnlyForTipRack(coreEngineInstrumentConfigurationProxy);
            }                
            
            this.progressDialog.Show(DraviTec.CoreApp.CommonDialogs.Resources.Messages.Move_Confirmation_msg);
            Task.Factory.StartNew(
                () =>
                    {
                    try
                     {
                    // The work list describes the labware being calibrated. For a known labware
                    // type exactly one of IsPlate, IsTube and IsTipRack is true; for example,
                    // TubeControl gives IsTube true and the other two false.
                    var calibrationWorkList = new CalibrationWorkList()
                    {
                        LabwareID = this.SingleCalibrationWorkTableTO.LabwareID,
                        AdapterID = this.SingleCalibrationWorkTableTO.AdapterID,
                        IsCoolingBlockUsed = this.SingleCalibrationWorkTableTO.CoolingBlockRequired,
                        SocketPosition = Convert.ToString(this.SingleCalibrationWorkTableTO.CalibrateWorkTablePosition, CultureInfo.CurrentCulture),
                        IsPlate = this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("PlateControl"),
                        IsTube = this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("TubeControl"),
                        IsTipRack = this.SingleCalibrationWorkTableTO.SelectedLabwareType.Equals("TipRackControl"),
                    };

                    // The worktable is updated with the calibration item before the robot moves to
                    // the socket. Tip racks then receive the socket with tips marked available.
                    coreEngineRunControlProxy.UpdateWorkTableWithCalibrationItem(calibrationWorkList);
                    coreEngineCalibrationProxy.MoveToSocket(this.calibrateWorkTablePosition);
                    if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "TipRackControl")
                    {
                        coreEngineRunControlProxy.UpdateWorkTableWithSocket(this.worktableSocket);
                    }
                }
                catch (EndpointNotFoundException exception)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Method, exception);
                }
                catch (CommunicationException exception)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Method, exception);
                }
                catch (TimeoutException exception)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Method, exception);
                }
                finally
                {
                    // All three proxies are closed here, including the labware proxy that was used
                    // before the task started, and the progress dialog is closed the same way
                    // whether the move returned or threw.
                    this.CloseConnection(coreEngineInstrumentConfigurationProxy);
                    this.CloseConnection(coreEngineRunControlProxy);
                    this.CloseConnection(coreEngineCalibrationProxy);
                    this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                }
                    });
            // Refreshes the button states enabled by SetButtonState without waiting for the move
            // to finish.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// This runs on the calling thread during a calibration click. It overrides the get-tip
        /// state that SetButtonState just enabled, so a tip rack move leaves only Save and Cancel
        /// enabled.
        /// </summary>
        private void UpdateWorkTableOnlyForTipRack(ICoreEngineLabwareManagementProxy coreEngineInstrumentConfigurationProxy)
        {
            this.IsGetNewTipEnable = false;
            this.tipRackInformation = coreEngineInstrumentConfigurationProxy.GetTipRackFromDB(this.SingleCalibrationWorkTableTO.LabwareID);
            // Every position of the fetched rack is marked as holding a tip before the rack is
            // wrapped in the socket sent to the run control.
            foreach (Position position in this.tipRackInformation.PositionList)
            {
                position.IsTipAvailable = true;
            }

            this.worktableSocket = new WorktableSocket()
            {
                SocketName = this.calibrateWorkTablePosition,
                SocketContent = this.tipRackInformation
            };
        }

        /// <summary>
        /// Marks the page as having an unsaved calibration move. IsPageValid ends false, after a
        /// short switch to true, so the page cannot be left as complete until Save or Cancel runs.
        /// </summary>
        private void SetButtonState()
        {
            this.CalibrationButtonState = true;
            this.IsGetNewTipEnable = true;
            this.IsCancelEnable = true;
            CalibrationUnsavedData.IsUnsavedData = true;
            this.IsPageValid = true;
            this.IsPageValid = false;
        }

        /// <summary>
        /// Handler for the event that each background task publishes in its finally block. It
        /// closes the progress dialog only when that dialog is an active ViewModelBase, so repeated
        /// publications do no harm.
        /// </summary>
        private void ShowBusyDialog(ShowBusyDialogEventArgs args)
        {
            ViewModelBase viewModelBase = this.progressDialog as ViewModelBase;
            if (viewModelBase != null && viewModelBase.IsActive)
            {
                this.progressDialog.Close();
            }
        }
        
        /// <summary>
        /// Only user-intervention messages are handled. A run message dialog is shown, and choosing
        /// the cancel option publishes StopCalibrationEvent and closes the progress dialog.
        /// </summary>
        private void ShowMessage(CoreEngineSynchronousMessageEventArguments args)
        {
            ViewModelBase viewModelBase = this.progressDialog as ViewModelBase;
            if (args.Message.IsUserInterventionMessage)
            {
                IRunMessageDialogViewModel viewModel = this.Container.Resolve<IRunMessageDialogViewModel>();
                viewModel.ShowDialog(args.Message);
                if (args.Message.SelectedOption is DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.CancelOption)
                {
                    this.eventAggregator.GetEvent<StopCalibrationEvent>().Publish(new StopCalibrationEventArgs());
                    if (viewModelBase != null && viewModelBase.IsActive)
                    {
                        this.progressDialog.Close();
                    }
                }

                // Setting Blocker releases the publisher that waits for the user's answer. Here
                // this happens only for user-intervention messages, after the dialog has returned.
                args.Blocker.Set();
            }
        }        
   
        /// <summary>
        /// Any instrument state change closes an active progress dialog. When the state is Idle,
        /// the page publishes whether a calibration exists, disables Save and Cancel, and enables
        /// get-tip only if a calibration exists.
        /// </summary>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            if ((this.progressDialog as ViewModelBase).IsActive)
            {
                this.progressDialog.Close();
            }

            if (args.InstrumentState == DraviTec.Common.Infrastructure.InstrumentState.Idle)
            {
                this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(this.IsCalibrationExist));
                this.CalibrationButtonState = false;
                this.IsCancelEnable = false;
                this.IsGetNewTipEnable = this.IsCalibrationExist;
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// An engine status check also closes an active progress dialog; no button state changes
        /// here.
        /// </summary>
        private void CheckCoreEngineStatus(CoreEngineStatusCheckEventArgs args)
        {
            ViewModelBase viewModelBase = this.progressDialog as ViewModelBase;
            if (viewModelBase != null && viewModelBase.IsActive)
            {
                this.progressDialog.Close();
            }
        }

        /// <summary>
        /// Always true, so the wizard may open this page directly.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Label for this page's step marker in the wizard.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_XYCalibrationViewModel_StepMarker_lbl;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped. Otherwise closing is left to ProxyCloseConnection, which
            // receives this page's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Create dummy data for standard control with labware as plate.
        /// </summary>
        public void CreateDummyDataForInputPlateForPlate()
        {
            // The manual labels are copied first, so SetCalibratedWells compares against the
            // labels loaded by the latest GetSocketDetails.
            this.GetCalibratedWells();
            // The field is replaced directly, so the null guard in the InputSampleList setter is
            // bypassed and the notification at the end is needed.
            this.plateWellList = new WellControlSummaryTO();
            // One entry per plate well, with a new Position copying the well's label and
            // coordinates. For example, if only A01 and B02 are manual, those two get the manual
            // legend and IsAutoCalibrated false, and every other well gets the auto legend.
            foreach (LiquidContainer well in this.PlateInformation.Wells)
            {
                WellControlTO sampleTO = new WellControlTO()
                {
                    Sample = new SampleTO()
                    {
                        Name = string.Empty,
                        Concentration = 0,
                        ConcentrationUnit = "W",
                        Description = string.Empty
                    },
                    WellDiameter = well.Diameter,
                    WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position() { Label = well.Position.Label, PosX = well.Position.PosX, PosY = well.Position.PosY }
                };
                this.SetCalibratedWells(sampleTO);
                this.plateWellList.WellControlSummary.Add(sampleTO);
            }

            // Raised after the list is complete, so the bound control reads the whole list once.
            this.OnPropertyChanged("InputSampleList");
        }

        /// <summary>
        /// Create dummy data for standard control with labware as tube.
        /// </summary>
        public void CreateDummyDataForInputPlateForTube()
        {
            // Same steps as the plate version, but it iterates the adapter's tubes; it is used for
            // REGULAR and SQUARED tube adapters.
            this.GetCalibratedWells();
            this.plateWellList = new WellControlSummaryTO();
            foreach (var tube in this.AdapterInformation.Tubes)
            {
                WellControlTO sampleTO = new WellControlTO()
                {
                    Sample = new SampleTO()
                    {
                        Name = string.Empty,
                        Concentration = 0,
                        ConcentrationUnit = "W",
                        Description = string.Empty
                    },
                    WellDiameter = tube.Diameter,
                    WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position() { Label = tube.Position.Label, PosX = tube.Position.PosX, PosY = tube.Position.PosY }
                };
                this.SetCalibratedWells(sampleTO);
                this.plateWellList.WellControlSummary.Add(sampleTO);
            }

            this.OnPropertyChanged("InputSampleList");
        }

        /// <summary>
        ///  Create dummy data for master control(mix plate) control with labware as tube.
        /// </summary>
        public void CreateDummyDataForMixPlate()
        {
            // The origin comes from the adapter, so the mix plate control places tubes relative to
            // it.
            this.GetCalibratedWells();
            this.mixedListOfWells = new WellMixPlateSummaryTO();
            this.OriginX = this.AdapterInformation.OriginX;
            this.OriginY = this.AdapterInformation.OriginY;
            foreach (var tube in this.AdapterInformation.Tubes)
            {
                // The label is stored on the entry and not on its Position.
                // SetCalibratedWellsForMasterControl matches on this Label for that reason.
                WellMixPlateTO sampleTO = new WellMixPlateTO()
                {
                    Label = tube.Position.Label,
                    WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position() { PosX = tube.Position.PosX, PosY = tube.Position.PosY },
                    TubeColor = SystemColors.LightGray,
                    WellDiameter = tube.Diameter
                };
                this.SetCalibratedWellsForMasterControl(sampleTO);
                this.mixedListOfWells.WellMixPlateList.Add(sampleTO);
            }

            this.OnPropertyChanged("MixedPlateListSocket");
        }

        /// <summary>
        /// Set legend and IsAutoCalibrated for master control if the water are added manually
        /// </summary>
        /// <param name="wellMixPlateTO">WellMixPlateTO object</param>
        private void SetCalibratedWellsForMasterControl(WellMixPlateTO wellMixPlateTO)
        {
            // Exact label match against the copied manual list. IsAutoCalibrated is cleared only
            // for manual entries; for other entries it keeps whatever the new entry held.
            if (this.manualCalibratedPositions.Contains(wellMixPlateTO.Label))
            {
                wellMixPlateTO.Legend = OrderType.WaterManualAdded__G_2;
                wellMixPlateTO.IsAutoCalibrated = false;
            }
            else
            {
                wellMixPlateTO.Legend = OrderType.WaterAutoAdded_G1;
            }
        }

        /// <summary>
        /// Set Legend for Custom element which should be calibrated manually
        /// </summary>
        /// <param name="customPlateTO">CustomPlateTO object</param>
        private void SetCalibratedWellsForCustom(CustomPlateTO customPlateTO)
        {
            // Exact label match on the entry's Position label. Custom entries have only a legend,
            // with no auto-calibrated flag to change.
            if (this.manualCalibratedPositions.Contains(customPlateTO.WellPosition.Label))
            {
                customPlateTO.Legend = OrderType.WaterManualAdded__G_2;
            }
            else
            {
                customPlateTO.Legend = OrderType.WaterAutoAdded_G1;
            }
        }

        /// <summary>
        ///  Compare input well reference plate or adapter content if its calibrated
        /// </summary>
        /// <param name="wellControlTO">Wellcontrol object</param>
        private void SetCalibratedWells(WellControlTO wellControlTO)
        {
            // Same label test as the custom variant, keyed on WellPosition.Label. A manual match
            // also clears IsAutoCalibrated so the control treats the well as calibrated by hand.
            if (this.manualCalibratedPositions.Contains(wellControlTO.WellPosition.Label))
            {
                wellControlTO.Legend = OrderType.WaterManualAdded__G_2;
                wellControlTO.IsAutoCalibrated = false;
            }
            else
            {
                wellControlTO.Legend = OrderType.WaterAutoAdded_G1;
            }
        }

        /// <summary>
        /// Get calibrated well positions
        /// </summary>
        private void GetCalibratedWells()
        {
            // A fresh list on each call means earlier copies are never changed. AddRange needs
            // ManualCalibrationPosition to be non-null.
            this.manualCalibratedPositions = new List<string>();
            this.manualCalibratedPositions.AddRange(this.ManualCalibrationPosition);
        }

        /// <summary>
        /// Display Socket control to user interface
        /// </summary>
        /// <param name="displaySocketNameForControl"> displaySocket position on work table. </param>
        private void DisplaySocketControl(string displaySocketNameForControl)
        {
            // All five display selectors are cleared first, so at most one is set below. Labels
            // are shown unless a branch hides them.
            this.MasterControl = false;
            this.CustomTubeControl = false;
            this.CircularControl = false;
            this.StandardControl = false;
            this.TipRackControl = false;
            this.IsShowWellLabelsCustom = true;

            if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "TubeControl")
            {
                // Tube labware in the dilution or master mix socket always uses the mix plate
                // display, whatever the adapter shape, and the early return skips the shape
                // checks.
                if (displaySocketNameForControl == CalibrationPositions.DilutionDP || displaySocketNameForControl == CalibrationPositions.MasterMixDP)
                {
                    this.MasterControl = true;
                    this.CreateDummyDataForMixPlate();
                    return;
                }
                else if (this.AdapterInformation.Shape.ToString() == "CIRCULAR")
                {
                    this.IsShowWellLabelsCustom = false;
                    this.CircularControl = true;
                    this.CretaeDummyDataForCustom();
                    if (this.sampleAdapterPositions != null)
                    {
                        this.NumberOfWells = this.sampleAdapterPositions.Count;
                    }
                }
                else if (this.AdapterInformation.Shape.ToString() == "REGULAR" || this.AdapterInformation.Shape.ToString() == "SQUARED")
                {
                    this.StandardControl = true;
                    // Max throws on an empty sequence, so a REGULAR or SQUARED adapter needs at
                    // least one tube. For example, tubes in rows 1 to 4 and columns 1 to 6 give a
                    // 4 by 6 grid.
                    this.RowShapesInputCalibration = this.AdapterInformation.Tubes.Select(a => a.Position.Row).Max();
                    this.ColShapesInputCalibration = this.AdapterInformation.Tubes.Select(a => a.Position.Column).Max();
                    this.CreateDummyDataForInputPlateForTube();
                }
                else if (this.AdapterInformation.Shape.ToString() == "STRIPED")
                {
                    this.CustomTubeControl = true;
                    this.IsShowWellLabelsCustom = false;
                    this.CretaeDummyDataForCustom();
                }
                else
                {
                    this.CustomTubeControl = true;
                    this.IsShowWellLabelsCustom = false;
                    this.CretaeDummyDataForCustom();
                }
            }
            else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "PlateControl")
            {
                // Plate shapes select a display in the same way. A plate shape not listed below
                // leaves all five selectors cleared.
                if (this.PlateInformation.Shape.ToString() == "REGULAR" || this.PlateInformation.Shape.ToString() == "SQUARED")
                {
                    this.StandardControl = true;
                    // Same grid sizing as for tubes, taken from plate wells; an empty well list
                    // makes Max throw.
                    this.RowShapesInputCalibration = this.PlateInformation.Wells.Select(a => a.Position.Row).Max();
                    this.ColShapesInputCalibration = this.PlateInformation.Wells.Select(a => a.Position.Column).Max();
                    this.CreateDummyDataForInputPlateForPlate();
                }
                else if (this.PlateInformation.Shape.ToString() == "TROUGH")
                {
                    this.CustomTubeControl = true;
                    // The custom plate builder takes its positions and origin from the plate's
                    // wells.
                    this.CretaeDummyDataForCustomForPlate();
                }
                else if (this.PlateInformation.Shape.ToString() == "STRIPED")
                {
                    this.IsShowWellLabelsCustom = false;
                    this.CustomTubeControl = true;
                    this.CretaeDummyDataForCustomForPlate();
                }
                else if (this.PlateInformation.Shape.ToString() == "CIRCULAR")
                {
                    this.IsShowWellLabelsCustom = false;
                    this.CustomTubeControl = true;
                    this.CretaeDummyDataForCustomForPlate();
                }
            }
            else 
            {
                // Any labware type other than TubeControl or PlateControl is shown as a tip rack
                // with its placeholder list.
                this.TipRackControl = true;
                this.CreateDummyDataForTipRack();
            }
        }

        /// <summary>
        /// get Socket details from db
        /// </summary>
        private void GetSocketDetails()
        {
            // One labware proxy serves every lookup here and is closed in finally. The local list
            // holds Position objects, and only their labels are kept.
            IList<Position> manualCalibratedPositions = new List<Position>();
            var connection = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
            try
            {
                // Tubes load the adapter and its manual positions, queried with the labware ID as
                // the second argument.
                if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "TubeControl")
                {
                    this.AdapterInformation = connection.GetAdapterFromDB(this.SingleCalibrationWorkTableTO.AdapterID);
                    manualCalibratedPositions = connection.GetXYCalibrationPosition(string.Empty, this.SingleCalibrationWorkTableTO.LabwareID, this.SingleCalibrationWorkTableTO.AdapterID, string.Empty);
                    for (int index = 0; index < manualCalibratedPositions.Count; index++)
                    {
                        this.ManualCalibrationPosition.Add(manualCalibratedPositions[index].Label);
                    }
                }
                else if (this.SingleCalibrationWorkTableTO.SelectedLabwareType == "TipRackControl")
                {
                    // Tip racks only append the rack image to the transfer object; no manual
                    // positions are loaded, because the tip rack display uses a fixed placeholder.
                    var tipRack = connection.GetTipRackFromDB(this.SingleCalibrationWorkTableTO.LabwareID);
                    this.SingleCalibrationWorkTableTO.LabwareImage.AddRange(tipRack.Image);
                }
                else
                {
                    // Plates load both the plate and the adapter, append the plate image, load the
                    // adapter positions, and query manual positions with the labware ID as the
                    // first argument.
                    this.PlateInformation = connection.GetPlateFromDB(this.SingleCalibrationWorkTableTO.LabwareID);
                    this.AdapterInformation = connection.GetAdapterFromDB(this.SingleCalibrationWorkTableTO.AdapterID);
                    this.SingleCalibrationWorkTableTO.LabwareImage.AddRange(this.PlateInformation.Image);                   
                    this.sampleAdapterPositions = connection.GetAdapterPositions(this.SingleCalibrationWorkTableTO.AdapterID);
                    manualCalibratedPositions = connection.GetXYCalibrationPosition(this.SingleCalibrationWorkTableTO.LabwareID, string.Empty, this.SingleCalibrationWorkTableTO.AdapterID, string.Empty);
                    for (int index = 0; index < manualCalibratedPositions.Count; index++)
                    {
                        this.ManualCalibrationPosition.Add(manualCalibratedPositions[index].Label);
                    }
                }

                // This is inside the try block, so a proxy failure above skips the display
                // selection and the failure is only logged.
                this.DisplaySocketControl(this.calibrateWorkTablePosition);
            }
            catch (EndpointNotFoundException exception)
            {
                this.GetLogger().Log(RalsatraLogCategory.Method, exception);
            }
            catch (TimeoutException exception)
            {
                this.GetLogger().Log(RalsatraLogCategory.Method, exception);
            }
            catch (CommunicationException exception)
            {
                this.GetLogger().Log(RalsatraLogCategory.Method, exception);
            }
            finally
            {
                this.CloseConnection(connection);
            }
        }

        /// <summary>
        /// Create dummy data for custom control with labware as tube
        /// </summary>
        private void CretaeDummyDataForCustom()
        {
            // The tube custom builder. Origin and positions come from the adapter's tubes, and
            // each entry's legend is then set by its manual or auto status.
            this.GetCalibratedWells();
            this.customPlateList = new CustomPlateSummaryTO();
            this.OriginX = this.AdapterInformation.OriginX;
            this.OriginY = this.AdapterInformation.OriginY;
            foreach (var tube in this.AdapterInformation.Tubes)
            {
                CustomPlateTO customPlateTO = new CustomPlateTO()
                {
                    Label = tube.Position.Label,
                    WellDiameter = tube.Diameter,
                    Legend = OrderType.Empty_G3,
                    WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position() { Label = tube.Position.Label, PosX = tube.Position.PosX, PosY = tube.Position.PosY }
                };
                this.SetCalibratedWellsForCustom(customPlateTO);
                this.customPlateList.CustomPlateWellList.Add(customPlateTO);
            }

            this.OnPropertyChanged("CustomPlateList");
        }

        /// <summary>
        /// Create dummy data for custom control with labware as plate
        /// </summary>
        private void CretaeDummyDataForCustomForPlate()
        {
            // Same as the tube custom builder, but origin and positions come from the plate's
            // wells; it is used for TROUGH, STRIPED and CIRCULAR plates.
            this.GetCalibratedWells();
            this.customPlateList = new CustomPlateSummaryTO();
            this.OriginX = this.PlateInformation.OriginX;
            this.OriginY = this.PlateInformation.OriginY;
            foreach (var well in this.PlateInformation.Wells)
            {
                CustomPlateTO customPlateTO = new CustomPlateTO()
                {
                    Label = well.Position.Label,
                    WellDiameter = well.Diameter,
                    Legend = OrderType.WaterAutoAdded_G1,
                    WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position() { Label = well.Position.Label, PosX = well.Position.PosX, PosY = well.Position.PosY }
                };
                this.SetCalibratedWellsForCustom(customPlateTO);
                this.customPlateList.CustomPlateWellList.Add(customPlateTO);
            }

            this.OnPropertyChanged("CustomPlateList");
        }

        /// <summary>
        /// creates the dummy data for tip rack.
        /// </summary>
        public void CreateDummyDataForTipRack()
        {
            // Builds a single manual, unassigned placeholder at row 1, column 1 labelled A01. The
            // field is assigned directly, so no change notification is raised here.
            this.tipRackAssignment = new WellControlSummaryTO();
            this.tipRackAssignment.WellControlSummary.Add(new WellControlTO()
            {
                Id = 1,
                Legend = OrderType.WaterManualAdded__G_2,
                IsAutoCalibrated = false,
                IsAssigned = false,
                WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position() { Row = 1, Column = 1, Label = "A01" }
            });
        }

        /// <summary>
        ///  Gets or sets the collection of wells for the Stadard SBS control on left side of the main window
        /// </summary>
        public WellControlSummaryTO TipRackAssignment
        {
            // A null value is ignored, keeping the last placeholder list.
            get
            {
                return this.tipRackAssignment;
            }

            set
            {
                if (value != null)
                {
                    this.tipRackAssignment = value;
                    this.OnPropertyChanged("TipRackAssignment");
                }
            }
        }

        #endregion
    }
}
