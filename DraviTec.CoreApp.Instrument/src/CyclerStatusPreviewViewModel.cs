namespace DraviTec.CoreApp.Instrument
{
    using System;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using Task = System.Threading.Tasks.Task;
    using System.Windows;

    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.Infrastructure.Utility;

    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Environments;

    using global::Microsoft.Practices.Composite.Events;
    using global::Unity;
    using static DraviTec.CoreApp.Instrument.Resources.Messages;

    /// <summary>
    /// The CyclerStatusPreviewViewModel
    /// </summary>
    public class CyclerStatusPreviewViewModel : EnvironmentPreviewViewModelBase, ICyclerStatusPreviewViewModel
    {
        /// <summary>
        /// Instrument Status
        /// </summary>
        private DraviTec.Common.Infrastructure.Instrument connectedInstrument;

        /// <summary>
        /// Tracks the previous icon uri
        /// </summary>
        private Uri cyclerPrevIconUri;

        /// <summary>
        /// Tracks the status icon uri
        /// </summary>
        private Uri statusIconUri;

        /// <summary>
        /// Tracks the instrument icon uri
        /// </summary>
        private Uri instrumentPrevIconUri;

        /// <summary>
        /// The monitoring proxy
        /// </summary>
        private ICoreEngineMonitoringProxy coreEngineMonitoringProxy;

        /// <summary>
        /// Tracks the running status of an instrument
        /// </summary>
        private bool isRunning;

        /// <summary>
        /// Tracks the error status of an instrument
        /// </summary>
        private bool isError;

        /// <summary>
        /// Tracks the calibration status of an instrument
        /// </summary>
        private bool iscalibrated;

        /// <summary>
        /// Tracks the run progress bar percentage
        /// </summary>
        private int progressPercentage;

        /// <summary>
        /// Event Aggregator for subscribing events
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Tracks the instrument complete status
        /// </summary>
        private bool isCompleted;

        /// <summary>
        /// Indicates whether to change font color
        /// </summary>
        private bool isEnvironmentFontChange;

        /// <summary>
        /// Indicates whether the cycler is enabled or not
        /// </summary>
        private bool isCyclerEnabled;

        /// <summary>
        /// Indicates whether the run is completed
        /// </summary>
        private bool runComplete;

        /// <summary>
        /// The global variable service.
        /// </summary>
        private IGlobalVariableService globalVariableService;

        /// <summary>
        /// Initializes a new instance of the <see cref="CyclerStatusPreviewViewModel"/> class.
        /// </summary>
        /// <param name="container">Unity container.</param>
        /// <param name="eventAggregator">Event aggregator.</param>
        /// <param name="globalVariableService">The global variable service.</param>
        public CyclerStatusPreviewViewModel(IUnityContainer container, IEventAggregator eventAggregator, IGlobalVariableService globalVariableService)
            : base(container)
        {
            this.eventAggregator = eventAggregator;
            this.globalVariableService = globalVariableService;
            this.coreEngineMonitoringProxy = container.Resolve<ICoreEngineMonitoringProxy>();
        }

        /// <summary>
        /// Prepares the environment preview.
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c. OnPrepare();
        /// // This is illustrative
        /// </example>
        protected override void OnPrepare()
        {
            // Subscriptions made here are removed in OnRelease.
            base.OnPrepare();

            // Attach to environment change event for font
            this.PropertyChanged += this.CyclerStatusPreviewViewModel_PropertyChanged;

            // Subscribe to core engine status check event
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.IsCoreEngineServiceAvailable);

            // Subscribe Run Progress Event
            this.eventAggregator.GetEvent<InstrumentProgressIndicationEvent>().Subscribe(this.UpdateRunProgress);
            this.eventAggregator.GetEvent<RunCompletedEvent>().Subscribe(this.OnRunCompleted);
            this.eventAggregator.GetEvent<DeactivateRunCheckEvent>().Subscribe(this.InstrumentRunChanged);
            this.eventAggregator.GetEvent<StepChangedEvent>().Subscribe(this.OnStepChanged);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumentStateChange);
        }

        /// <summary>
        /// Activates the Instrument
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.OnActivate();
        /// // This is illustrative only
        /// </example>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "MC: Catching the Exception for unknown exception.")]
        protected override void OnActivate()
        {
            base.OnActivate();

            var robotProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
            try
            {
                this.connectedInstrument = robotProxy.FetchConnectedInstrument();
                // The global state is stored before CheckAccessoryConnection runs, because that
                // method reads it from the global variable service.
                this.globalVariableService.InstrumentState = this.connectedInstrument.InstrumentState;

                // Update Instrument
                this.UpdateInstrumentState(this.connectedInstrument.InstrumentState);

                // Called whatever the state; CheckAccessoryConnection itself only proceeds for
                // Closed, HotelAssy and Calibration1.
                this.CheckAccessoryConnection();

                // Subscribing last means a failure here still leaves the state and accessory check
                // above applied.
                this.coreEngineMonitoringProxy.Subscribe(MessageClass.InstrumentInState);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                // On any of these WCF failures the monitoring proxy is closed and cleared. The
                // next CoreEngineStatusCheckEvent reporting a running engine then resolves a new
                // proxy and subscribes again.
                this.GetLogger().Log(RalsatraLogCategory.Warning, ex);
                this.CloseConnection(this.coreEngineMonitoringProxy);
                this.coreEngineMonitoringProxy = null;
            }
            catch (TimeoutException terr)
            {
                this.GetLogger().Log(RalsatraLogCategory.Warning, terr);
                this.CloseConnection(this.coreEngineMonitoringProxy);
                this.coreEngineMonitoringProxy = null;
            }
            catch (System.ServiceModel.CommunicationException commErr)
            {
                this.GetLogger().Log(RalsatraLogCategory.Warning, commErr);
                this.CloseConnection(this.coreEngineMonitoringProxy);
                this.coreEngineMonitoringProxy = null;
            }
            finally
            {
                // The robot proxy is resolved for this call alone and is closed on every path,
                // success or failure.
                this.CloseConnection(robotProxy);
            }
        }

        /// <summary>
        /// Called when [deactivate].
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.OnDeactivate();
        /// // This is illustrative only
        /// </example>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            try
            {
                // Un-Subscribe monitoring.

                if (this.coreEngineMonitoringProxy != null)
                {
                    // The proxy is null after a failure in OnActivate or after the engine is
                    // reported down, so there is nothing to unsubscribe then. It is not closed
                    // here and stays held in the field.
                    this.coreEngineMonitoringProxy.Unsubscribe(MessageClass.InstrumentInState);
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                // Unsubscribe failures are only logged, so deactivation always completes.
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
        }

        /// <summary>
        /// Indicator set to true when the run is completed
        /// </summary>
        /// <param name="argument">
        /// signifies the status of the run completed
        /// </param>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.OnRunCompleted(new EmptyEventArgument());
        /// // This is illustrative only
        /// </example>
        private void OnRunCompleted(EmptyEventArgument argument)
        {
            // The local flag and the global variable are kept in step. InstrumentRunChanged and
            // OnStepChanged clear both again.
            this.RunComplete = true;

            // Set Global Variable value for run completed
            this.globalVariableService.RunCompleted = true;
        }

        /// <summary>
        /// Instruments the run changed.
        /// </summary>
        /// <param name="argument">The argument.</param>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.InstrumentRunChanged(new DeactivateRunCheckEventArgs());
        /// // This is illustrative
        /// </example>
        private void InstrumentRunChanged(DeactivateRunCheckEventArgs argument)
        {
            this.RunComplete = false;

            // Set Global Variable value for run completed
            this.globalVariableService.RunCompleted = false;
        }

        /// <summary>
        /// On step change set run completed flag to false
        /// </summary>
        /// <param name="argument">
        /// Empty Event
        /// </param>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.OnStepChanged(new EmptyEventArgument());
        /// // This is illustrative
        /// </example>
        private void OnStepChanged(EmptyEventArgument argument)
        {
            this.RunComplete = false;

            // Set Global Variable value for run completed
            this.globalVariableService.RunCompleted = false;
        }

        /// <summary>
        /// Releases the environment.
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.OnRelease();
        /// // This is illustrative
        /// </example>
        protected override void OnRelease()
        {
            base.OnRelease();
            this.PropertyChanged -= this.CyclerStatusPreviewViewModel_PropertyChanged;
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.IsCoreEngineServiceAvailable);
            this.eventAggregator.GetEvent<InstrumentProgressIndicationEvent>()
                .Unsubscribe(this.UpdateRunProgress);
            this.eventAggregator.GetEvent<RunCompletedEvent>().Unsubscribe(this.OnRunCompleted);
            this.eventAggregator.GetEvent<DeactivateRunCheckEvent>().Unsubscribe(this.InstrumentRunChanged);

            // Unsubscribe to step change event on Deactivate
            this.eventAggregator.GetEvent<StepChangedEvent>().Unsubscribe(this.OnStepChanged);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumentStateChange);
        }

        /// <summary>
        /// Gets a value indicating whether [Instrument font change].
        /// </summary>
        /// <value>
        /// The Instrument font change.
        /// </value>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.IsEnvironmentFontChange = true;
        /// // This is illustrative
        /// </example>
        public bool IsEnvironmentFontChange
        {
            get
            {
                return this.isEnvironmentFontChange;
            }

            set
            {
                if (this.isEnvironmentFontChange != value)
                {
                    this.isEnvironmentFontChange = value;
                    this.OnPropertyChanged("IsEnvironmentFontChange");
                }
            }
        }

        /// <summary>
        /// This Property will indicate a instrument is calibrated or not.
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.IsCalibrated = true;
        /// // This is illustrative
        /// </example>
        public bool IsCalibrated
        {
            get
            {
                return this.iscalibrated;
            }

            set
            {
                if (this.iscalibrated != value)
                {
                    this.iscalibrated = value;
                    this.OnPropertyChanged("IsCalibrated");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is run complete.
        /// </summary>
        /// <value><c>true</c> if this instance is run complete; otherwise, <c>false</c>.</value>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.RunComplete = true;
        /// // This is illustrative
        /// </example>
        public bool RunComplete
        {
            get
            {
                return this.runComplete;
            }

            set
            {
                if (this.runComplete != value)
                {
                    this.runComplete = value;
                    this.OnPropertyChanged("RunComplete");
                }
            }
        }

        /// <summary>
        /// This Property will indicate a Instrument is in error state.
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.IsError = true;
        /// // This is illustrative
        /// </example>
        public bool IsError
        {
            get
            {
                return this.isError;
            }

            set
            {
                if (this.isError != value)
                {
                    this.isError = value;
                    this.OnPropertyChanged("IsError");
                }
            }
        }

        /// <summary>
        /// Gets or sets the run progress indicator
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.ProgressPercentage = 1;
        /// // This is illustrative
        /// </example>
        public int ProgressPercentage
        {
            get
            {
                return this.progressPercentage;
            }

            set
            {
                if (this.progressPercentage != value)
                {
                    this.progressPercentage = value;
                    this.OnPropertyChanged("ProgressPercentage");
                }
            }
        }

        /// <summary>
        /// This Property will indicate Instrument enabled.
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.IsCyclerEnabled = true;
        /// // This is illustrative
        /// </example>
        public bool IsCyclerEnabled
        {
            get
            {
                return this.isCyclerEnabled;
            }

            set
            {
                if (this.isCyclerEnabled != value)
                {
                    this.isCyclerEnabled = value;
                    this.OnPropertyChanged("IsCyclerEnabled");
                }
            }
        }

        /// <summary>
        /// Gets the instrument font brush.
        /// </summary>
        /// <value>
        /// The instrument font brush.
        /// </value>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// var brush = c.CyclerFontBrush;
        /// // This is illustrative
        /// </example>
        public string CyclerFontBrush
        {
            // This property has no setter, so bindings see a change in its inputs only when
            // CyclerFontBrush is raised explicitly. UpdateInstrumentState, the IsEnvironmentActive
            // handler and the engine-down path each raise it.
            get
            {
                // The checks run in order and the first match wins. The highlight beats every
                // other state, and a disabled cycler is grey even when IsError is set. Red needs
                // both IsCompleted and IsError. Example: after Cancelled (enabled, completed,
                // error, no font change) the text is #B7222C; after the engine is reported down
                // (disabled) it is #666666.
                if (this.IsEnvironmentActive && this.IsEnvironmentEnabled && this.IsEnvironmentFontChange)
                {
                    return "#FFCC00";
                }

                if (!this.IsCyclerEnabled)
                {
                    return "#666666";
                }

                if (!this.IsCompleted)
                {
                    return "#000000";
                }
                
                if (this.IsError)
                {
                    return "#B7222C";
                }

                return "#4D4D4D";
            }
        }

        /// <summary>
        /// This Property will indicate cycler has completed the work or not.
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.IsCompleted = true;
        /// // This is illustrative
        /// </example>
        public bool IsCompleted
        {
            get
            {
                return this.isCompleted;
            }

            set
            {
                if (value != this.isCompleted)
                {
                    this.isCompleted = value;
                    this.OnPropertyChanged("IsCompleted");
                }
            }
        }

        /// <summary>
        /// This Property will indicate cycler is running or not.
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.IsRunning = true;
        /// // This is illustrative
        /// </example>
        public bool IsRunning
        {
            get
            {
                return this.isRunning;
            }

            set
            {
                if (value != this.isRunning)
                {
                    this.isRunning = value;
                    this.OnPropertyChanged("IsRunning");
                }
            }
        }

        /// <summary>
        /// Gets or sets the instrument icon path uri.
        /// </summary>
        /// <value>
        /// The cycler path uri.
        /// </value>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.CyclerIcon = new Uri();
        /// // This is illustrative
        /// </example>
        public Uri CyclerIcon
        {
            get
            {
                return this.cyclerPrevIconUri;
            }

            // Unlike the bool properties, the icon setters notify even when the same Uri is
            // assigned again.
            set
            {
                this.cyclerPrevIconUri = value;
                this.OnPropertyChanged("CyclerIcon");
            }
        }

        /// <summary>
        /// Gets or sets the unplugged icon path Uri.
        /// </summary>
        /// <value>
        /// The unplugged icon path.
        /// </value>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.UnpluggedIcon = new Uri();
        /// // This is illustrative
        /// </example>
        public Uri UnpluggedIcon
        {
            get
            {
                return this.instrumentPrevIconUri;
            }

            set
            {
                this.instrumentPrevIconUri = value;
                this.OnPropertyChanged("UnpluggedIcon");
            }
        }

        /// <summary>
        /// Gets or sets the status icon path Uri.
        /// </summary>
        /// <value>
        /// The status icon path.
        /// </value>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.StatusIcon = new Uri();
        /// // This is illustrative
        /// </example>
        public Uri StatusIcon
        {
            get
            {
                return this.statusIconUri;
            }

            set
            {
                this.statusIconUri = value;
                this.OnPropertyChanged("StatusIcon");
            }
        }

        /// <summary>
        /// Gets the application environment.
        /// </summary>
        /// <value>
        /// The environment.
        /// </value>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.Environment
        /// // This is illustrative
        /// </example>
        public override ApplicationEnvironment Environment
        {
            get
            {
                if (this.HostEnvironmentViewModel != null)
                {
                    return this.HostEnvironmentViewModel.ApplicationEnvironment;
                }

                // Null when no host view model is attached.
                return null;
            }
        }

        /// <summary>
        /// Updates the Instrument status icon.
        /// </summary>
        /// <param name="instrumentState">State of the instrument.</param>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.UpdateInstrumentState(new InstrumentState());
        /// // This is illustrative
        /// </example>
        private void UpdateInstrumentState(InstrumentState instrumentState)
        {
            // Instrument is disconnected
            if (instrumentState == InstrumentState.Disconnected)
            {
                // Disconnected leaves IsCompleted unchanged. The text is still grey because
                // IsCyclerEnabled is false.
                this.IsEnvironmentFontChange = false;
                this.IsCyclerEnabled = false;
                this.IsRunning = false;
                this.IsError = false;
                this.CyclerIcon = Icons.CyclerSelectorIconPaths.InstrumentDisabledIconUri;
                this.UnpluggedIcon = Icons.CyclerSelectorIconPaths.InstrumentUnpluggedPassiveIconUri;
                this.StatusIcon = new UriBuilder().Uri;
            }

            // Instrument is current Cycler in Active state 
            if (instrumentState == InstrumentState.Closed)
            {
                this.StatusIcon = new UriBuilder().Uri;
                
                // Instrument Cycler is in Active state,Instrument Status Icon
                if (this.IsEnvironmentActive && this.IsCompleted)
                {
                    this.StatusIcon = Icons.CyclerSelectorIconPaths.InstrumentStatusCompletedActiveIconUri;
                }

                this.IsCyclerEnabled = true;
                this.IsCompleted = false;

                // Instrument Cycler is in Active state, Instrument Enabled Icon
                this.CyclerIcon = Icons.CyclerSelectorIconPaths.InstrumentEnabledIconUri;
                this.UnpluggedIcon = new UriBuilder().Uri;
                this.IsRunning = false;
                this.IsError = false;
            }

            // Instrument is current Cycler in Error state
            if (instrumentState == InstrumentState.Cancelled)
            {
                this.IsEnvironmentFontChange = false;
                this.CyclerIcon = Icons.CyclerSelectorIconPaths.InstrumentErrorIconUri;
                this.StatusIcon = Icons.CyclerSelectorIconPaths.InstrumentStatusErrorPassiveIconUri;
                this.UnpluggedIcon = new UriBuilder().Uri;
                this.IsCompleted = true;
                this.IsError = true;
                this.IsCyclerEnabled = true;
                this.IsRunning = false;
            }

            // Instrument is current Cycler in Running state.
            if (instrumentState == InstrumentState.Running)
            {
                // Running does not touch IsCyclerEnabled or IsEnvironmentFontChange; both keep the
                // values from the previous state.
                this.CyclerIcon = Icons.CyclerSelectorIconPaths.InstrumentEnabledIconUri;
                this.StatusIcon = new UriBuilder().Uri;
                this.UnpluggedIcon = new UriBuilder().Uri;
                this.IsRunning = true;
                this.IsError = false;
                this.IsCompleted = false;
            }

            // Instrument is current Cycler in Calibration state.
            if (instrumentState == InstrumentState.Calibration1)
            {
                // Calibration1 leaves IsRunning and IsCompleted as they were.
                this.CyclerIcon = Icons.CyclerSelectorIconPaths.InstrumentDisabledIconUri;
                this.StatusIcon = Icons.CyclerSelectorIconPaths.InstrumentCalibrationStatusIconUri;
                this.UnpluggedIcon = new UriBuilder().Uri;
                this.IsError = false;
                this.IsCyclerEnabled = false;
            }

            // Instrument is current Cycler in Maintenance state
            if (instrumentState == InstrumentState.HotelAssy)
            {
                this.CyclerIcon = Icons.CyclerSelectorIconPaths.InstrumentEnabledIconUri;
                this.StatusIcon = Icons.CyclerSelectorIconPaths.InstrumentStatusMaintenanceActiveIconUri;
                this.UnpluggedIcon = new UriBuilder().Uri;
                this.IsError = false;
                this.IsCyclerEnabled = true;
                this.IsRunning = false;
                this.IsCompleted = false;
            }

            // Raised after every update, including a state matched by none of the branches above,
            // where nothing else changes.
            this.OnPropertyChanged("CyclerFontBrush");
        }

        /// <summary>
        /// Gets the instrument status.
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.GetInstrumentStatus();
        /// // This is illustrative only.
        /// </example>
        private void GetInstrumentStatus()
        {
            // Unlike OnActivate, this neither writes the global instrument state nor runs the
            // accessory check. On failure the displayed state stays as it was.
            var robotProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
            try
            {
                var instrument = robotProxy.FetchConnectedInstrument();
                this.UpdateInstrumentState(instrument.InstrumentState);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Warning, ex);
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Warning, ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Warning, ex);
            }
            finally
            {
                this.CloseConnection(robotProxy);
            }
        }

        /// <summary>
        /// The close connection.
        /// </summary>
        /// <param name="proxy">
        /// The proxy.
        /// </param>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.CloseConnection();
        /// // This is illustrative only
        /// </example>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(System.ServiceModel.ICommunicationObject proxy)
        {
            // The monitoring proxy field is null after failures and engine-down reports, so
            // callers may pass null.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Environment change font color
        /// </summary>
        /// <param name="sender">
        /// sender for the environment change font color
        /// </param>
        /// <param name="e">
        /// e for the environment change font color
        /// </param>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.CyclerStatusPreviewViewModel_PropertyChanged(null,null);
        /// // This is illustrative
        /// </example>
        private void CyclerStatusPreviewViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This handler listens to this view model's own notifications; only the
            // IsEnvironmentActive change is acted on.
            if (e.PropertyName == "IsEnvironmentActive")
            {
                if (this.IsEnvironmentActive)
                {
                    // Setting this alone does not colour the text; CyclerFontBrush also needs
                    // IsEnvironmentActive and IsEnvironmentEnabled.
                    this.IsEnvironmentFontChange = true;

                    // Instrument Cycler is in Error state
                    if (this.IsError)
                    {
                        // Error icons switch to their active variants only while the tile is
                        // active. The passive ones return when the state is re-read on
                        // deactivation.
                        this.IsCalibrated = true;
                        this.UnpluggedIcon = Icons.CyclerSelectorIconPaths.InstrumentUnpluggedActiveIconUri;
                        this.CyclerIcon = Icons.CyclerSelectorIconPaths.InstrumentActiveIconUri;
                        this.StatusIcon = Icons.CyclerSelectorIconPaths.InstrumentStatusErrorActiveIconUri;
                    }

                    if (this.IsRunning)
                    {
                        this.CyclerIcon = Icons.CyclerSelectorIconPaths.InstrumentActiveIconUri;
                    }
                }
                else
                {
                    // When the tile stops being active, the state is re-read from the engine,
                    // which restores the passive icons. If that call fails, the active icons
                    // remain.
                    this.GetInstrumentStatus();
                }

                // IsEnvironmentActive is an input to CyclerFontBrush, so the brush is raised for
                // both directions.
                this.OnPropertyChanged("CyclerFontBrush");
            }
        }

        /// <summary>
        /// Reevaluates the commands can execute.
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.ReevaluateCommandsCanExecute();
        /// // This is illustrative only.
        /// </example>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Called when [Instrument state change].
        /// </summary>
        /// <param name="args">The instrument state change event args.</param>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.OnInstrumentStateChange(new InstrumentStatusEventArgs());
        /// // This is illustrative.
        /// </example>
        private void OnInstrumentStateChange(InstrumentStatusEventArgs args)
        {
            // Set Global Variable for current Instrument State value
            this.globalVariableService.InstrumentState = args.InstrumentState;

            // The global state is written first because CheckAccessoryConnection reads it from
            // there rather than from args.
            this.UpdateInstrumentState(args.InstrumentState);

            // A check starts only for the states CheckAccessoryConnection accepts, and each
            // matching event starts a new one.
            if (args.InstrumentState == InstrumentState.Closed || args.InstrumentState == InstrumentState.Calibration1 || args.InstrumentState == InstrumentState.HotelAssy)
            {
                this.CheckAccessoryConnection();
            }
        }

        /// <summary>
        /// Checks the accessory connection.
        /// </summary>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.CheckAccessoryConnection();
        /// // This is illustrative.
        /// </example>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Needed.")]
        private void CheckAccessoryConnection()
        {
            try
            {
                var needNMREModule = ConfigurationManager.AppSettings["Supports384wellPlate"];
                // The state is read from the global variable service, not passed in, so callers
                // must store the new state there before calling. OnActivate and
                // OnInstrumentStateChange both do so. These three states match the ones for which
                // OnInstrumentStateChange starts the check.
                if (this.globalVariableService.InstrumentState == InstrumentState.Closed
                    || this.globalVariableService.InstrumentState == InstrumentState.HotelAssy
                    || this.globalVariableService.InstrumentState == InstrumentState.Calibration1)
                {
                    // string.Equals here is ordinal and case-sensitive. Only the exact text "True"
                    // enables the check; "true", a missing key (null) or any other value skips it.
                    if (string.Equals(needNMREModule, "True"))
                    {
                        // The check runs on a background task so the blocking engine calls and the
                        // repeated dialog do not hold the caller's thread. Exceptions thrown
                        // inside the task never reach this method's catch blocks, so the task
                        // catches its own.
                        Task.Factory.StartNew(
                        () =>
                        {
                            // Each task resolves and closes its own robot proxy rather than
                            // sharing one with the caller.
                            var robotProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
                            try
                            {
                                var connectionStatus = robotProxy.GetConnectionStatusOfAllAccessories();
                                // The loop ends only when the engine reports the Nmr accessory as
                                // connected. Each pass shows the dialog again, so the user is
                                // asked repeatedly until the accessory is found.
                                while (!connectionStatus[AccessoryType.Nmr])
                                {
                                    IInformationDialogViewModel informationDialog = this.Container.Resolve<IInformationDialogViewModel>();
                                    MessageBoxResult result = MessageBoxResult.None;
                                    // This runs on a thread-pool task, so the dialog is shown
                                    // through the application dispatcher. Invoke blocks the task
                                    // until the dialog closes, which is why result is already set
                                    // when it is checked below.
                                    Application.Current.Dispatcher.Invoke(
                                        () => result = informationDialog.ShowInformation(
                                            new RalsatraMessage(MessageKeys.AccessoryNotFound_msg),
                                            Resources.Labels.Information_lbl));
                                    // Status is re-read only when the dialog returns OK. Any other
                                    // result loops with the old status and shows the dialog again.
                                    if (result == MessageBoxResult.OK)
                                    {
                                        connectionStatus = robotProxy.GetConnectionStatusOfAllAccessories();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure inside the task ends the loop and is only logged.
                                // This includes a communication error from the engine. The user is
                                // not asked again until the next call.
                                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
                            }
                            finally
                            {
                                this.CloseConnection(robotProxy);
                            }
                        });
                    }
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Warning, ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Warning, ex);
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Warning, ex);
            }
        }

        /// <summary>
        /// Event handler for IsCoreEngineServiceAvailable
        /// </summary>
        /// <param name="args">
        /// IsCoreEngineServiceAvailable event argument
        /// </param>
        /// <example>
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.IsCoreEngineServiceAvailable(new CoreEngineStatusCheckEventArgs(true));
        /// // This is illustrative
        /// </example>
        private void IsCoreEngineServiceAvailable(CoreEngineStatusCheckEventArgs args)
        {
            // Engine down: the tile is shown disabled and unplugged. IsCompleted is set to true,
            // so if the engine later reports Closed while the tile is active, the completed status
            // icon is shown.
            if (!args.IsCoreEngineRunning)
            {
                // Instrument is current Cycler in Error state
                this.IsEnvironmentFontChange = false;
                this.IsCyclerEnabled = false;
                this.IsError = false;
                this.IsCompleted = true;
                this.CyclerIcon = Icons.CyclerSelectorIconPaths.InstrumentDisabledIconUri;
                this.UnpluggedIcon = Icons.CyclerSelectorIconPaths.InstrumentUnpluggedPassiveIconUri;
                this.StatusIcon = new UriBuilder().Uri;
                this.IsRunning = false;
                // The monitoring proxy is dropped so the next report of a running engine creates
                // and subscribes a fresh one.
                this.CloseConnection(this.coreEngineMonitoringProxy);
                this.coreEngineMonitoringProxy = null;
                this.OnPropertyChanged("CyclerFontBrush");
                return;
            }

            try
            {
                // subscribe instrument state event
                if (this.coreEngineMonitoringProxy == null)
                {
                    // A proxy is resolved and subscribed only when none is held, so repeated
                    // running reports do not subscribe twice. The state is still refreshed on
                    // every report.
                    this.coreEngineMonitoringProxy = this.Container.Resolve<ICoreEngineMonitoringProxy>();
                    this.coreEngineMonitoringProxy.Subscribe(MessageClass.InstrumentInState);
                }

                this.GetInstrumentStatus();
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                // If Resolve succeeded but Subscribe or the state fetch failed, the proxy is
                // closed and cleared so the next report retries from the start.
                this.GetLogger().Log(RalsatraLogCategory.Warning, ex);
                this.CloseConnection(this.coreEngineMonitoringProxy);
                this.coreEngineMonitoringProxy = null;
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Warning, ex);
                this.CloseConnection(this.coreEngineMonitoringProxy);
                this.coreEngineMonitoringProxy = null;
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Warning, ex);
                this.CloseConnection(this.coreEngineMonitoringProxy);
                this.coreEngineMonitoringProxy = null;
            }
        }

        /// <summary>
        /// Updates the run progress.
        /// </summary>
        /// <param name="args">
        /// The instrument progress indication event args.
        /// </param>
        /// <example> 
        /// CyclerStatusPreviewViewModel c=new CyclerStatusPreviewViewModel();
        /// c.UpdateRunProgress(new InstrumentProgressIndicationEventArgs());
        /// // This is illustrative
        /// </example>
        private void UpdateRunProgress(InstrumentProgressIndicationEventArgs args)
        {
            // CompletionTime is used as the percentage exactly as given, with no scaling or range
            // check.
            this.ProgressPercentage = args.CompletionTime;
        }
    }
}
