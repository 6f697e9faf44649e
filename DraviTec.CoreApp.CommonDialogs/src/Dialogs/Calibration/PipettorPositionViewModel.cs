namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration
{
    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.CommonDialogs.Resources;
    using static DraviTec.CoreApp.CommonDialogs.Resources.LogMessages;
    using DraviTec.CoreApp.CommonDialogs.Services;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.Calibration;
    using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.CoreApp.ObjectModel;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Management;
    using System.ServiceModel;
    using System.Threading.Tasks;

    /// <summary>
    /// This class provides implementation for View Model for pipettor position calibration.
    /// </summary>
    public class PipettorPositionViewModel : ViewModelBase, IPipettorPositionViewModel
    {
        #region Fields

        /// <summary>
        /// Joystick Movement Service, be used to get robot position.
        /// </summary>
        private IJoystickMovementService joystickMovementService;

        /// <summary>
        /// Used to hold the reference to the EventAggregator
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Holds the visibility of the instruction warning message
        /// </summary>
        private bool isWarningMessageVisible;

        /// <summary>
        /// Holds the visibility of the automatic calibration check box
        /// </summary>
        private bool automaticCheckBoxVisible;

        /// <summary>
        /// Holds whether the calibration is cancelled
        /// </summary>
        private bool cancel;

        /// <summary>
        /// Holds the status of the XY axis controls
        /// </summary>
        private bool xyAxisStatus;

        /// <summary>
        /// Holds the status of the Z axis controls
        /// </summary>
        private bool zAxisStatus;

        /// <summary>
        /// Holds the perform calibration state
        /// </summary>
        private bool performCalibrationChanged;

        /// <summary>
        /// Holds the reference to the BusyViewModel
        /// </summary>
        private readonly IBusyDialogViewModel busyDialogViewModel;

        /// <summary>
        /// Holds whether the XY position is saved
        /// </summary>
        private bool savePosition;

        /// <summary>
        /// Holds whether automatic calibration is supported
        /// </summary>
        private bool supportAutomaticCalibration;

        /// <summary>
        /// Holds whether the automatic calibration support is saved
        /// </summary>
        private bool saveSupportAutomaticCalibration;

        /// <summary>
        /// Watches for device change events.
        /// </summary>
        private ManagementEventWatcher deviceChangeWatcher;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PipettorPositionViewModel" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        public PipettorPositionViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            // Create Commands to be used with respect to this view
            this.CreateLocalCommands();
            // Commands are created before any property is set, so every command property is
            // non-null by the time ReevaluateCommandsCanExecute can run.
            this.DisplayName = Labels.Calibration_Pipettor_DisplayName_lbl;
            // Because the warning starts visible, device-change events publish nothing until
            // Perform Calibration hides it.
            this.IsWarningMessageVisible = true;
            this.eventAggregator = eventAggregator;
            this.busyDialogViewModel = this.Container.Resolve<IBusyDialogViewModel>();
        }

        #endregion Constructor

        #region Protected Methods

        /// <summary>
        /// Occurs after initialized but before activated.
        /// </summary>
        /// <remarks>use to intialize, Subscribe  dependent event s</remarks>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// Occurs when VewModel is connected to View, analogous to the ViewModel's Load event.
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
        }

        /// <summary>
        /// Occurs when moves to inactive, save state for later activation If your view holds on to unmanaged resources you may want to implement the dispose method and use OnDeactivate instead
        /// </summary>
        protected override void OnDeactivate()
        {
            this.GetLogger().Log(RalsatraLogLevel.Verbose, RalsatraLogCategory.Diagnostic, new RalsatraMessage(MessageKeys.Calibration_OnDeactivate_Called_log, this.DisplayName));
            base.OnDeactivate();
            // These two unsubscriptions pair with the subscriptions made in OnActivate.
            this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Unsubscribe(this.OnPerformCalibrationChanged);
            this.eventAggregator.GetEvent<ManualTipEjectorCalibrationEvent>().Unsubscribe(this.ManualCalibration);

            // Dispose event watcher if PipettorPositionbutton is pressed and system is commanded to close
            if (this.deviceChangeWatcher != null)
            {
                // The handler is detached before Stop and Dispose, so no further device event
                // reaches this view model. The field is set to null so that ScanPort builds a
                // fresh watcher later.
                this.deviceChangeWatcher.EventArrived -= new EventArrivedEventHandler(this.Watcher_EventArrived);
                this.deviceChangeWatcher.Stop();
                this.deviceChangeWatcher.Dispose();
                this.deviceChangeWatcher = null;
                // The watcher and the joystick service are both created by Perform Calibration, so
                // they are released together. The field is set to null so that
                // GetJoystickMovementService resolves a new instance on the next use.
                this.joystickMovementService.Dispose();
                this.joystickMovementService = null;
            }
        }

        /// <summary>
        /// Occurs when ViewModel goes active, restore previous state.
        /// </summary>
        [SuppressMessage("Microsoft.Mobility", "CA1601:DoNotUseTimersThatPreventPowerStateChanges", Justification = "GL: Need")]
        protected override void OnActivate()
        {
            // This subscription is made on every activation. OnJoystick removes it again the first
            // time the event fires.
            this.eventAggregator.GetEvent<JoystickConnectionChangedEvent>().Subscribe(this.OnJoystick);
            this.GetLogger().Log(RalsatraLogLevel.Verbose, RalsatraLogCategory.Diagnostic, new RalsatraMessage(MessageKeys.Calibration_OnActivate_Called_log, this.DisplayName));
            base.OnActivate();
            this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Subscribe(this.OnPerformCalibrationChanged);
            this.eventAggregator.GetEvent<ManualTipEjectorCalibrationEvent>().Subscribe(this.ManualCalibration);
        }

        /// <summary>
        /// When overridden in a derived class, releases unmanaged resources acquired or shared by this <see cref="IViewModel"/> instance.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
        }

        #endregion Protected Methods

        #region member implementation

        /// <summary>
        /// The service is resolved lazily and cached until OnDeactivate disposes it and clears the
        /// field.
        /// </summary>
        private IJoystickMovementService GetJoystickMovementService()
        {
            if (this.joystickMovementService != null)
            {
                return this.joystickMovementService;
            }

            this.joystickMovementService = this.Container.Resolve<IJoystickMovementService>();
            return this.joystickMovementService;
        }

        #endregion member implementation

        #region Public Properties

        /// <summary>
        /// Property for Instruction Warning Message Visibility
        /// </summary>
        public bool IsWarningMessageVisible
        {
            get
            {
                return this.isWarningMessageVisible;
            }

            set
            {
                // PropertyChanged is raised only when the value actually changes. The other
                // guarded setters in this class follow the same rule.
                if (this.isWarningMessageVisible != value)
                {
                    this.isWarningMessageVisible = value;
                    this.OnPropertyChanged("IsWarningMessageVisible");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether AutomaticCheckBoxVisible is visible or not.
        /// </summary>
        public bool AutomaticCheckBoxVisible
        {
            get
            {
                return this.automaticCheckBoxVisible;
            }

            set
            {
                if (this.automaticCheckBoxVisible != value)
                {
                    this.automaticCheckBoxVisible = value;
                    this.OnPropertyChanged("AutomaticCheckBoxVisible");
                }
            }
        }

        /// <summary>
        /// Save XY Position and keep moving on same position.
        /// </summary>
        public bool SavePosition
        {
            get
            {
                return this.savePosition;
            }

            set
            {
                if (this.savePosition != value)
                {
                    this.savePosition = value;
                    this.OnPropertyChanged("SavePosition");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Calibration is cancelled.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this.cancel;
            }

            set
            {
                if (this.cancel != value)
                {
                    this.cancel = value;
                    this.OnPropertyChanged("Cancel");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether SupportAutomaticCalibration is visible or not.
        /// </summary>
        public bool SupportAutomaticCalibration
        {
            get
            {
                return this.supportAutomaticCalibration;
            }

            set
            {
                // This setter has no equality check. Every assignment, even of the same value,
                // publishes ShowCalibratePositionsEvent and raises PropertyChanged.
                this.supportAutomaticCalibration = value;
                this.eventAggregator.GetEvent<ShowCalibratePositionsEvent>().Publish(new ShowCalibratePositionsEventArgs(this.supportAutomaticCalibration));
                this.OnPropertyChanged("SupportAutomaticCalibration");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the automatic calibration support is saved.
        /// </summary>
        public bool SaveSupportAutomaticCalibration
        {
            get
            {
                return this.saveSupportAutomaticCalibration;
            }

            set
            {
                if (this.saveSupportAutomaticCalibration != value)
                {
                    this.saveSupportAutomaticCalibration = value;
                    this.OnPropertyChanged("SaveSupportAutomaticCalibration");
                }
            }
        }

        /// <summary>
        /// Gets the Perform Calibration Command of the View Model.
        /// </summary>
        public RalsatraCommand PerformCalibrationCommand { get; private set; }

        /// <summary>
        /// Gets the MovePipettorPositionZUp Command of the View Model.
        /// </summary>
        public RalsatraCommand MovePipettorPositionZUp { get; private set; }

        /// <summary>
        /// Gets the MovePipettorPositionZFastUp Command of the View Model.
        /// </summary>
        public RalsatraCommand MovePipettorPositionZUpFast { get; private set; }

        /// <summary>
        /// Gets the MovePipettorPositionZFastDown Command of the View Model.
        /// </summary>
        public RalsatraCommand MovePipettorPositionZDownFast { get; private set; }

        /// <summary>
        /// Gets the MovePipettorPositionZDown Command of the View Model.
        /// </summary>
        public RalsatraCommand MovePipettorPositionZDown { get; private set; }

        /// <summary>
        /// Gets the MovePipettorPositionToHome Command of the View Model.
        /// </summary>
        public RalsatraCommand MovePipettorPositionToHome { get; private set; }

        /// <summary>
        /// Gets the XYAxisMoveLeft Command of the View Model.
        /// </summary>
        public RalsatraCommand XYAxisMoveLeft { get; private set; }

        /// <summary>
        /// Gets the XYAxisMoveLeftFast Command of the View Model.
        /// </summary>
        public RalsatraCommand XYAxisMoveLeftFast { get; private set; }

        /// <summary>
        /// Gets the XYAxisMoveRight Command of the View Model.
        /// </summary>
        public RalsatraCommand XYAxisMoveRight { get; private set; }

        /// <summary>
        /// Gets the XYAxisMoveRightFast Command of the View Model.
        /// </summary>
        public RalsatraCommand XYAxisMoveRightFast { get; private set; }

        /// <summary>
        /// Gets the XYAxisMoveUp Command of the View Model.
        /// </summary>
        public RalsatraCommand XYAxisMoveUp { get; private set; }

        /// <summary>
        /// Gets the XYAxisMoveUpFast Command of the View Model.
        /// </summary>
        public RalsatraCommand XYAxisMoveUpFast { get; private set; }

        /// <summary>
        /// Gets the XYAxisMoveDown Command of the View Model.
        /// </summary>
        public RalsatraCommand XYAxisMoveDown { get; private set; }

        /// <summary>
        /// Gets the XYAxisMoveDownFast Command of the View Model.
        /// </summary>
        public RalsatraCommand XYAxisMoveDownFast { get; private set; }

        /// <summary>
        /// Gets or sets the selected display button type.
        /// </summary>
        public ChooseDisplayButton ChooseDisplayButton { get; set; }

        /// <summary>
        /// This Property points to the current status of the Xy axis.
        /// </summary>
        public bool XYAxisStatus
        {
            get
            {
                return this.xyAxisStatus;
            }

            set
            {
                if (this.xyAxisStatus != value)
                {
                    this.xyAxisStatus = value;
                    this.OnPropertyChanged("XYAxisStatus");
                }
            }
        }

        /// <summary>
        /// This Property View the status Of Z-Axis
        /// </summary>
        public bool ZAxisStatus
        {
            get
            {
                return this.zAxisStatus;
            }

            set
            {
                if (this.zAxisStatus != value)
                {
                    this.zAxisStatus = value;
                    this.OnPropertyChanged("ZAxisStatus");
                }
            }
        }

        /// <summary>
        /// This property points PerformCalibration On or Off flag
        /// </summary>
        public bool PerformCalibrationChanged
        {
            get
            {
                return this.performCalibrationChanged;
            }

            set
            {
                // This setter has no equality check, so the same value still raises
                // PropertyChanged.
                this.performCalibrationChanged = value;
                this.OnPropertyChanged("PerformCalibrationChanged");
            }
        }

        /// <summary>
        /// Gets the ok Command of the View Model.
        /// </summary>
        public RalsatraCommand OkCommand { get; private set; }

        #endregion Public Properties

        /// <summary>
        /// This Methods make the Display Button visible and Gets the instance of Selected Enum type Cancel or Ok.
        /// </summary>
        /// <param name="chooseDisplayButtons">Select the type of operation to do.</param>
        /// <param name="autoCheckBoxVisible">True if Checkbox need to be visible for autcalibration else faLse.</param>
        public void SelectionButtons(ChooseDisplayButton chooseDisplayButtons, bool autoCheckBoxVisible)
        {
            this.ChooseDisplayButton = chooseDisplayButtons;
            // This call can only turn the check box on. Passing false leaves an earlier true in
            // place.
            if (autoCheckBoxVisible)
            {
                this.AutomaticCheckBoxVisible = true;
            }
        }

        /// <summary>
        /// This Methods make the Display Button visible and Cancel or Ok Button is clicked.
        /// </summary>
        /// <param name="chooseDisplayButtons">Select the type of operation to do.</param>
        public void SelectionButtons1(ChooseDisplayButton chooseDisplayButtons)
        {
            switch (chooseDisplayButtons)
            {
                // For XY Axis control Ok button is clicked
                case ChooseDisplayButton.XYAxisCancel:
                    // This is the only branch that re-evaluates the commands itself. The other
                    // branches leave that to the caller. It is also the only branch that sets
                    // SavePosition to true.
                    this.XYAxisStatus = true;
                    this.ZAxisStatus = false;
                    this.SavePosition = true;
                    this.ReevaluateCommandsCanExecute();
                    break;

                // Buttons for XY Axis control
                case ChooseDisplayButton.None:
                    this.XYAxisStatus = true;
                    this.ZAxisStatus = true;
                    break;

                // Buttons for Drop Tip Sequence one
                case ChooseDisplayButton.DropTipSeqOne:
                    this.XYAxisStatus = true;
                    this.ZAxisStatus = true;
                    break;

                // Buttons for Drop Tip Sequence Two
                case ChooseDisplayButton.DropTipSeqTwo:
                    // In this mode both axes are locked, so every move button is disabled once the
                    // commands are re-evaluated.
                    this.XYAxisStatus = false;
                    this.ZAxisStatus = false;
                    break;

                // To Work on Z Axis and XY Axis not working
                case ChooseDisplayButton.DropTipSeqXyNotWorking:
                    this.XYAxisStatus = false;
                    this.ZAxisStatus = true;
                    break;

                // This branch handles any value not listed above. It enables both axes, clears
                // SavePosition and sets Cancel.
                default:
                    this.XYAxisStatus = true;
                    this.ZAxisStatus = true;
                    this.SavePosition = false;
                    this.Cancel = true;
                    break;
            }
        }

        #region Event Handler

        /// <summary>
        /// Handler for Perform Calibration Event and this will be raised if we want perform any Calibration sequence. Used to Disable all the buttons on the UI
        /// </summary>
        /// <param name="args">Performing the Calibration Event Aggregator</param>
        private void OnPerformCalibrationChanged(PerformCalibrationChangedEventArgs args)
        {
            // The event is ignored unless the dialog is active, so a calibration started elsewhere
            // does not change this view's state.
            if (this.IsActive)
            {
                // Showing the warning again also stops Watcher_EventArrived from publishing
                // joystick reconnects until Perform Calibration is pressed again.
                this.IsWarningMessageVisible = true;
                this.XYAxisStatus = false;
                this.ZAxisStatus = false;
                // PerformCalibrationChanged simply mirrors the event argument. Because its setter
                // has no equality check, it raises PropertyChanged every time.
                if (args.PerformCalibrationStateChange)
                {
                    this.PerformCalibrationChanged = true;
                }
                else
                {
                    this.PerformCalibrationChanged = false;
                }

                // Both axes and SavePosition are cleared before the re-evaluation, so all move
                // buttons end up disabled whichever way the flag went.
                this.SavePosition = false;
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Handler for DisableAxisForAutomaticCalibration Event .
        /// </summary>
        private void DisableAxisForAutomaticCalibration()
        {
            // Both axes are locked only when automatic calibration is supported.
            // SaveSupportAutomaticCalibration is reset on every call either way.
            if (this.SupportAutomaticCalibration)
            {
                this.XYAxisStatus = false;
                this.ZAxisStatus = false;
            }

            this.SaveSupportAutomaticCalibration = false;
        }
        #endregion Event Handler

        #region Private Methods

        /// <summary>
        /// This method is used to create the commands to be used with respect to view
        /// </summary>
        private void CreateLocalCommands()
        {
            // To enable calibration sequence
            this.PerformCalibrationCommand = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnPerformCalibCommandExecute), new Func<EmptyCommandArgument, bool>(this.OnPerformCalibCommandCanExecute));

            // To move pipettor Z Axis position Up
            this.MovePipettorPositionZUp = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnMovePipettorPositionZUpExecute), new Func<EmptyCommandArgument, bool>(this.OnMovePipettorPositionZUpCanExecute));

            // To move pipettor Z Axis fast Up
            this.MovePipettorPositionZUpFast = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnMovePipettorPositionZUpFastExecute), new Func<EmptyCommandArgument, bool>(this.OnMovePipettorPositionZUpFastCanExecute));

            // To move pipettor Z Axis fast Down
            this.MovePipettorPositionZDownFast = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnMovePipettorPositionZDownFastExecute), new Func<EmptyCommandArgument, bool>(this.OnMovePipettorPositionZDownFastCanExecute));

            // To move pipettor Z Axis position Down
            this.MovePipettorPositionZDown = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnMovePipettorPositionZDownExecute), new Func<EmptyCommandArgument, bool>(this.OnMovePipettorPositionZDownCanExecute));

            // To move pipettor Z Axis position to its physical home position
            this.MovePipettorPositionToHome = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnMovePipettorPositionToHomeExecute), new Func<EmptyCommandArgument, bool>(this.OnMovePipettorPositionToHomeCanExecute));

            // To move XY axis position Left
            this.XYAxisMoveLeft = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnXYAxisMoveLeftExecute), new Func<EmptyCommandArgument, bool>(this.OnXYAxisMoveLeftCanExecute));

            // To move XY axis position right
            this.XYAxisMoveRight = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnXYAxisMoveRightExecute), new Func<EmptyCommandArgument, bool>(this.OnXYAxisMoveRightCanExecute));

            // To move XY axis position Left Fast
            this.XYAxisMoveLeftFast = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnXYAxisMoveLeftFastExecute), new Func<EmptyCommandArgument, bool>(this.OnXYAxisMoveLeftFastCanExecute));

            // To move XY axis position Right fast
            this.XYAxisMoveRightFast = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnXYAxisMoveRightFastExecute), new Func<EmptyCommandArgument, bool>(this.OnXYAxisMoveRightFastCanExecute));

            // To move XY axis position up
            this.XYAxisMoveUp = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnXYAxisMoveUpExecute), new Func<EmptyCommandArgument, bool>(this.OnXYAxisMoveUpCanExecute));

            // To move XY axis position up fast
            this.XYAxisMoveUpFast = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnXYAxisMoveUpFastExecute), new Func<EmptyCommandArgument, bool>(this.OnXYAxisMoveUpFastCanExecute));

            // To move XY axis position down
            this.XYAxisMoveDown = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnXYAxisMoveDownExecute), new Func<EmptyCommandArgument, bool>(this.OnXYAxisMoveDownCanExecute));

            // To move XY axis position down fast
            this.XYAxisMoveDownFast = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnXYAxisMoveDownFastExecute), new Func<EmptyCommandArgument, bool>(this.OnXYAxisMoveDownFastCanExecute));

            // To enable Ok button
            this.OkCommand = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.OnOKCommandExecute), new Func<EmptyCommandArgument, bool>(this.OnOKCommandCanExecute));
        }

        /// <summary>
        /// Called when ok command can execute.
        /// </summary>
        /// <param name="args">Empty command argument.</param>
        /// <returns>True if command can be executed else false</returns>
        private bool OnOKCommandCanExecute(EmptyCommandArgument args)
        {
            return true;
        }

        /// <summary>
        /// Called when ok command is executed.
        /// </summary>
        /// <param name="args">Empty command argument.</param>
        private void OnOKCommandExecute(EmptyCommandArgument args)
        {
            this.GetLogger().Log(RalsatraLogLevel.Verbose, RalsatraLogCategory.Diagnostic, new RalsatraMessage(MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_Pipettor_OK_btn));
            // The status event is published before the XY axis is locked and SavePosition is
            // cleared. The Z axis flag is left as it is.
            this.eventAggregator.GetEvent<TipEjectorXYCalibrationStatusEvent>().Publish(new TipEjectorXYCalibrationStatusEventArgs());
            this.SavePosition = false;
            this.XYAxisStatus = false;
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// OnPerformCalibCommandCanExecute.
        /// </summary>
        /// <param name="args">Empty command argument.</param>
        /// <returns>Always true</returns>
        private bool OnPerformCalibCommandCanExecute(EmptyCommandArgument args)
        {
            return true;
        }

        /// <summary>
        /// This methods handles calibration of positions using joystick.
        /// </summary>
        /// <param name="args">Command argument</param>
        private void OnPerformCalibCommandExecute(EmptyCommandArgument args)
        {
            // The device watcher is started before the joystick driver is initialised, so a device
            // change from this point on can trigger a re-initialisation through OnJoystick.
            this.ScanPort();

            // Initialize drivers before sending calibration messages to pipettor
            this.GetJoystickMovementService().Init(this.MoveToRight, this.MoveToLeft, this.MoveDownForY, this.MoveDownForZ, this.MoveUpForY, this.MoveUpForZ, this.MoveToHomePositionForZ);
            this.GetLogger().Log(RalsatraLogLevel.Verbose, RalsatraLogCategory.Diagnostic, new RalsatraMessage(MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_PerformCalibration_btn));

            this.eventAggregator.GetEvent<PerformCalibrationClickEvent>().Publish(new PerformCalibrationClickEventArgs());
            this.IsWarningMessageVisible = false;

            // This comparison matches only the enum member named None. In that case the method
            // stops after publishing the click, so axis flags and command states stay as they
            // were, and the None branch of SelectionButtons1 is not reached from here.
            if (this.ChooseDisplayButton.ToString().Equals(@"None"))
            {
                return;
            }

            // The order matters. SelectionButtons1 first sets the axis flags for the selected
            // mode, DisableAxisForAutomaticCalibration may then turn both off again, and only
            // after that are the commands re-evaluated so the buttons reflect the final flags.
            // Calling SelectionButtons1 last would re-enable axes that automatic calibration has
            // locked.
            this.SelectionButtons1(this.ChooseDisplayButton);
            this.DisableAxisForAutomaticCalibration();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Scan port for device change event.
        /// </summary>
        private void ScanPort()
        {
            // The watcher is created only once per activation, so pressing Perform Calibration
            // repeatedly does not add a second watcher or a second EventArrived handler.
            // OnDeactivate sets the field back to null, so the next activation creates a new
            // watcher.
            if (this.deviceChangeWatcher == null)
            {
                string query = @"select * from Win32_DeviceChangeEvent where EventType = 2";
                this.deviceChangeWatcher = new ManagementEventWatcher(new WqlEventQuery(query));
                this.deviceChangeWatcher.EventArrived += new EventArrivedEventHandler(this.Watcher_EventArrived);
                this.deviceChangeWatcher.Start();
            }
        }

        /// <summary>
        /// Raises EventarrivedEvent when device change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArrivedEventArgs"/> instance containing the event data.</param>
        private void Watcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
           // EventArrived is raised on a WMI background thread, not the UI thread. Events are
           // forwarded only while the warning message is hidden, which is from Perform Calibration
           // until OnPerformCalibrationChanged or construction shows it again. Before that, device
           // changes are ignored.
           if (!this.IsWarningMessageVisible)
           {
             this.eventAggregator.GetEvent<JoystickConnectionChangedEvent>().Publish(null);
           }
        }

        /// <summary>
        /// This handles Joystick subscribe event to drivers.
        /// </summary>
        /// <param name="obj">The command parameter.</param>
        private void OnJoystick(EmptyEventArgument obj)
        {
            // The handler removes itself before re-initialising, so a burst of device events
            // causes one Init per subscription. OnActivate subscribes it again.
            this.eventAggregator.GetEvent<JoystickConnectionChangedEvent>().Unsubscribe(this.OnJoystick);
            this.GetJoystickMovementService().Init(this.MoveToRight, this.MoveToLeft, this.MoveDownForY, this.MoveDownForZ, this.MoveUpForY, this.MoveUpForZ, this.MoveToHomePositionForZ);
        }

        #region MovePipettorPostionZUpExecute and CanExecute

        /// <summary>
        /// Called when MovePipettorPositionZUp command is executed.
        /// </summary>
        /// <param name="args">Empty command argument.</param>
        private void OnMovePipettorPositionZUpExecute(EmptyCommandArgument args)
        {
            // Only the normal Z-up move re-evaluates the commands after moving. The other move
            // handlers do not.
            this.MoveUpForZ();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Called when MovePipettorPositionZUp command can execute.
        /// </summary>
        /// <param name="args">Empty command argument.</param>
        /// <returns>True if command can be executed else false</returns>
        private bool OnMovePipettorPositionZUpCanExecute(EmptyCommandArgument args)
        {
            // All Z moves, including home, are enabled only while ZAxisStatus is true.
            if (this.ZAxisStatus)
            {
                return true;
            }

            return false;
        }

        #endregion MovePipettorPostionZUpExecute and CanExecute

        #region MovePipettorPositionUpFast execute and can execute

        /// <summary>
        /// Called when MovePipettorPositionZUpFast Can Execute is called.
        /// </summary>
        /// <param name="args">Event Argurment</param>
        /// <returns>True if Executable</returns>
        private bool OnMovePipettorPositionZUpFastCanExecute(EmptyCommandArgument args)
        {
            if (this.ZAxisStatus)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Called when MovePipettorPositionZUpFast command is executed.
        /// </summary>
        /// <param name="args">Command argument.</param>
        private void OnMovePipettorPositionZUpFastExecute(EmptyCommandArgument args)
        {
            this.MoveToFastUpForZ();
        }

        #endregion MovePipettorPositionUpFast execute and can execute

        #region MovePipettorPositionDownFastExcute and Can Execute

        /// <summary>
        /// Called when command can execute.
        /// </summary>
        /// <param name="args">Empty command argument.</param>
        /// <returns>True if command can be executed else false</returns>
        private bool OnMovePipettorPositionZDownFastCanExecute(EmptyCommandArgument args)
        {
            if (this.ZAxisStatus)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when command is executed.
        /// </summary>
        /// <param name="args">Command argument.</param>
        private void OnMovePipettorPositionZDownFastExecute(EmptyCommandArgument args)
        {
            this.MoveToFastDownForZ();
        }

        #endregion MovePipettorPositionDownFastExcute and Can Execute

        #region MovePipettorPostionZDownExecute and CanExecute

        /// <summary>
        /// Called when MovePipettorPositionZDown command is executed.
        /// </summary>
        /// <param name="args">The command parameter.</param>
        private void OnMovePipettorPositionZDownExecute(EmptyCommandArgument args)
        {
            this.MoveDownForZ();
        }

        /// <summary>
        /// Called when MovePipettorPositionZDown command can execute.
        /// </summary>
        /// <param name="args">The command parameter</param>
        /// <returns>True if movement to Z axis, else false</returns>
        private bool OnMovePipettorPositionZDownCanExecute(EmptyCommandArgument args)
        {
            if (this.ZAxisStatus)
            {
                return true;
            }

            return false;
        }

        #endregion MovePipettorPostionZDownExecute and CanExecute

        #region Home Position Execute and Can Execute

        /// <summary>
        /// Called when MovePipettorPositionToHome command is executed.
        /// </summary>
        /// <param name="args">The command parameter</param>
        private void OnMovePipettorPositionToHomeExecute(EmptyCommandArgument args)
        {
            this.MoveToHomePositionForZ();
        }

        /// <summary>
        /// Called when MovePipettorPositionToHome command can execute.
        /// </summary>
        /// <param name="args">Empty command argument.</param>
        /// <returns>True if command can be executed else false</returns>
        private bool OnMovePipettorPositionToHomeCanExecute(EmptyCommandArgument args)
        {
            if (this.ZAxisStatus)
            {
                return true;
            }

            return false;
        }

        #endregion Home Position Execute and Can Execute

        #region OnXYAxisMoveLeft Fast and Normal Execute and Can Execute

        /// <summary>
        /// Called when XYAxisMoveLeft command is executed.
        /// </summary>
        /// <param name="args">The command parameter</param>
        private void OnXYAxisMoveLeftExecute(EmptyCommandArgument args)
        {
            this.MoveToLeft();
        }

        /// <summary>
        /// Called when XYAxisMoveLeft command can execute.
        /// </summary>
        /// <param name="args">The command parameter</param>
        /// <returns>True if movement to Left in XY axis, else false</returns>
        private bool OnXYAxisMoveLeftCanExecute(EmptyCommandArgument args)
        {
            // All XY moves, normal and fast, are enabled only while XYAxisStatus is true.
            if (this.XYAxisStatus)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when XYAxisMoveRight command is executed.
        /// </summary>
        /// <param name="args">The command parameter</param>
        private void OnXYAxisMoveRightExecute(EmptyCommandArgument args)
        {
            this.MoveToRight();
        }

        /// <summary>
        /// Called when XYAxisMoveRight command can execute.
        /// </summary>
        /// <param name="args">The command parameter</param>
        /// <returns>True if movement to Right in XY axis, else false</returns>
        private bool OnXYAxisMoveRightCanExecute(EmptyCommandArgument args)
        {
            if (this.XYAxisStatus)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when XYAxisMoveLeftFast command is executed.
        /// </summary>
        /// <param name="args">The command parameter</param>
        private void OnXYAxisMoveLeftFastExecute(EmptyCommandArgument args)
        {
            // The fast moves call RobotMovementCommand directly rather than through MoveToLeft and
            // the other step methods. Because of that, the joystick driver never receives a fast
            // step.
            this.RobotMovementCommand(RobotAxis.XAxis, -1.25);
        }

        /// <summary>
        /// Called when XYAxisMoveLeftFast command can execute.
        /// </summary>
        /// <param name="args">The command parameter</param>
        /// <returns>True if movement to Left in XY axis, else false</returns>
        private bool OnXYAxisMoveLeftFastCanExecute(EmptyCommandArgument args)
        {
            if (this.XYAxisStatus)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when XYAxisMoveRightFast command is executed.
        /// </summary>
        /// <param name="args">The command parameter</param>
        private void OnXYAxisMoveRightFastExecute(EmptyCommandArgument args)
        {
            this.RobotMovementCommand(RobotAxis.XAxis, 1.25);
        }

        /// <summary>
        /// Called when XYAxisMoveRightFast command can execute.
        /// </summary>
        /// <param name="args">The command parameter</param>
        /// <returns>True if movement to right in XY axis, else false</returns>
        private bool OnXYAxisMoveRightFastCanExecute(EmptyCommandArgument args)
        {
            if (this.XYAxisStatus)
            {
                return true;
            }

            return false;
        }

        #endregion OnXYAxisMoveLeft Fast and Normal Execute and Can Execute

        #region OnXYMove Fast and Normal Execute and Can Execute

        /// <summary>
        /// Called when XYAxisMoveUp command is executed.
        /// </summary>
        /// <param name="args">The command parameter</param>
        private void OnXYAxisMoveUpExecute(EmptyCommandArgument args)
        {
            this.MoveUpForY();
        }

        /// <summary>
        /// Called when XYAxisMoveUp command can execute.
        /// </summary>
        /// <param name="args">The command parameter</param>
        /// <returns>True if movement to up in XY axis, else false</returns>
        private bool OnXYAxisMoveUpCanExecute(EmptyCommandArgument args)
        {
            if (this.XYAxisStatus)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when XYAxisMoveUpFast command is executed.
        /// </summary>
        /// <param name="args">The command parameter</param>
        private void OnXYAxisMoveUpFastExecute(EmptyCommandArgument args)
        {
            this.RobotMovementCommand(RobotAxis.YAxis, -0.5);
        }

        /// <summary>
        /// Called when XYAxisMoveUpFast command can execute.
        /// </summary>
        /// <param name="args">The command parameter</param>
        /// <returns>True if Movements to Up in XY axis, else false</returns>
        private bool OnXYAxisMoveUpFastCanExecute(EmptyCommandArgument args)
        {
            if (this.XYAxisStatus)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when XYAxisMoveDown command is executed.
        /// </summary>
        /// <param name="args">The command parameter</param>
        private void OnXYAxisMoveDownExecute(EmptyCommandArgument args)
        {
            this.MoveDownForY();
        }

        /// <summary>
        /// Called when XYAxisMoveDown command can execute.
        /// </summary>
        /// <param name="args">The command parameter</param>
        /// <returns>True if movement to down in XY axis, else false</returns>
        private bool OnXYAxisMoveDownCanExecute(EmptyCommandArgument args)
        {
            if (this.XYAxisStatus)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when XYAxisMoveDownFast command is executed.
        /// </summary>
        /// <param name="args">The command parameter</param>
        private void OnXYAxisMoveDownFastExecute(EmptyCommandArgument args)
        {
            this.RobotMovementCommand(RobotAxis.YAxis, 0.5);
        }

        /// <summary>
        /// Called when XYAxisMoveDownFast command can execute.
        /// </summary>
        /// <param name="args">The command parameter</param>
        /// <returns>True if movement to down in XY axis, else false</returns>
        private bool OnXYAxisMoveDownFastCanExecute(EmptyCommandArgument args)
        {
            if (this.XYAxisStatus)
            {
                return true;
            }

            return false;
        }

        #endregion OnXYMove Fast and Normal Execute and Can Execute

        #region Command evaluation

        /// <summary>
        /// Reevaluate commands can execute
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // Every command created in CreateLocalCommands is raised here. A newly added command
            // needs its own line, or its button will not refresh when the axis flags change.
            base.ReevaluateCommandsCanExecute();
            this.MovePipettorPositionZUp.RaiseCanExecuteChanged();
            this.MovePipettorPositionZDown.RaiseCanExecuteChanged();
            this.MovePipettorPositionToHome.RaiseCanExecuteChanged();
            this.MovePipettorPositionZUpFast.RaiseCanExecuteChanged();
            this.MovePipettorPositionZDownFast.RaiseCanExecuteChanged();
            this.XYAxisMoveLeft.RaiseCanExecuteChanged();
            this.XYAxisMoveLeftFast.RaiseCanExecuteChanged();
            this.XYAxisMoveRight.RaiseCanExecuteChanged();
            this.XYAxisMoveRightFast.RaiseCanExecuteChanged();
            this.XYAxisMoveUp.RaiseCanExecuteChanged();
            this.XYAxisMoveUpFast.RaiseCanExecuteChanged();
            this.XYAxisMoveDown.RaiseCanExecuteChanged();
            this.XYAxisMoveDownFast.RaiseCanExecuteChanged();
            this.PerformCalibrationCommand.RaiseCanExecuteChanged();
            this.OkCommand.RaiseCanExecuteChanged();
        }

        #endregion Command evaluation

        #region Move all axis

        /// <summary>
        /// This method Move X to right.
        /// </summary>
        private void MoveToRight()
        {
            // Step sizes per call: X moves ±0.25 normally and ±1.25 fast. Y moves ±0.1 normally
            // and ±0.5 fast. Z moves ±0.5 normally and ±10 fast. A fast X or Y step therefore
            // equals five normal steps, and a fast Z step equals twenty.
            this.RobotMovementCommand(RobotAxis.XAxis, .25);
        }

        /// <summary>
        /// This method Move X to left.
        /// </summary>
        private void MoveToLeft()
        {
            this.RobotMovementCommand(RobotAxis.XAxis, -.25);
        }

        /// <summary>
        /// This method moves Y axis position Up.
        /// </summary>
        private void MoveUpForY()
        {
            // On Y and Z, "up" is the negative direction, for example −0.1 on Y and −0.5 on Z. On
            // X, right is positive and left is negative.
            this.RobotMovementCommand(RobotAxis.YAxis, -0.1);
        }

        /// <summary>
        /// This method moves Y axis position Down.
        /// </summary>
        private void MoveDownForY()
        {
            this.RobotMovementCommand(RobotAxis.YAxis, 0.1);
        }

        /// <summary>
        /// This method moves Z axis position Up.
        /// </summary>
        private void MoveUpForZ()
        {
            this.RobotMovementCommand(RobotAxis.ZAxis, -0.5);
        }

        /// <summary>
        /// This method moves Z axis position Down.
        /// </summary>
        private void MoveDownForZ()
        {
            this.RobotMovementCommand(RobotAxis.ZAxis, 0.5);
        }

        /// <summary>
        /// This method moves Z axis position to home.
        /// </summary>
        private void MoveToHomePositionForZ()
        {
            // Unlike the other moves, this one passes a distance of 0 on Z.
            this.RobotMovementCommand(RobotAxis.ZAxis, 0);
        }

        /// <summary>
        /// This method moves Z axis position to down.
        /// </summary>
        private void MoveToFastDownForZ()
        {
            this.RobotMovementCommand(RobotAxis.ZAxis, 10);
        }

        /// <summary>
        /// This method moves Z axis position to up.
        /// </summary>
        private void MoveToFastUpForZ()
        {
            this.RobotMovementCommand(RobotAxis.ZAxis, -10);
        }

        /// <summary>
        /// This method close connection with service.
        /// </summary>
        /// <param name="proxy">communication object</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped, so the finally block in RobotMovementCommand can call this
            // method unconditionally.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        #endregion Move all axis

        #region private method

        /// <summary>
        /// Moves the robot on the given axis by the given distance on a background task
        /// and closes the connection to the robot access service afterwards.
        /// </summary>
        /// <param name="axis">The axis to move.</param>
        /// <param name="distance">The distance to move.</param>
        private void RobotMovementCommand(RobotAxis axis, double distance)
        {
            // The proxy is resolved on the calling thread and captured by the task, so each call
            // gets its own proxy, and that proxy is closed by the same task that used it.
            ICoreEngineRobotAccessProxy coreEngineInstrumentConfigurationProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();

            // The move runs on a thread-pool task that is not awaited, so the command or joystick
            // callback returns before the robot has moved. Two quick presses can be in flight
            // together and need not reach MoveOnAxis in the order they were pressed.
            Task.Factory.StartNew(() =>
            {
                // Only the three communication failures below are caught and logged at Diagnostic
                // level. Any other exception type ends up on the task returned by StartNew, which
                // is not kept.
                try
                {
                    coreEngineInstrumentConfigurationProxy.MoveOnAxis(axis, distance);
                }
                catch (EndpointNotFoundException exception)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Diagnostic, exception);
                }
                catch (CommunicationException communicationException)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Diagnostic, communicationException);
                }
                catch (TimeoutException timeOutException)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Diagnostic, timeOutException);
                }
                finally
                {
                    // The proxy is closed whether the move succeeded or failed. CloseConnection
                    // ignores a null proxy.
                    this.CloseConnection(coreEngineInstrumentConfigurationProxy);
                }
            });
        }
        #endregion

        /// <summary>
        /// This method handles manual calibration started events.
        /// </summary>
        /// <param name="args">Event argument.</param>
        private void ManualCalibration(ManualTipEjectorCalibrationEventArgs args)
        {
            // Only a true StatusChange reapplies the button layout. A false value is ignored, and
            // the commands are not re-evaluated here.
            if (args.StatusChange)
            {
                this.SelectionButtons1(this.ChooseDisplayButton);
            }
        }

        #endregion Private Methods
    }
}
