namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceModel;
    using System.Threading;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using DraviTec.CoreApp.Controls;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;

    using System.Threading;

    /// <summary>
    /// The worktable view model's constructor and the members its pieces use that none of them
    /// declares. Several names read the same state (the event aggregator, the busy dialog, the
    /// proxies, the run configuration): each reads the one field its pieces declare.
    /// </summary>
    public partial class WorkTableViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkTableViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container of the plug-in.</param>
        public WorkTableViewModel(IUnityContainer container)
            : base(container)
        {
            this.eventAggregator = container.Resolve<IEventAggregator>();
            this._eventAggregator = this.eventAggregator;
            this.globalVariableService = container.Resolve<IGlobalVariableService>();

            // The run configuration the page plans and saves, and the worktable setup that the
            // planning pass fills: the configuration's own, its sockets at the positions of the
            // page's sockets (their names).
            this.runConfiguration = new RunConfiguration();
            this.worktableSetup = this.runConfiguration.WorktableSetup;
            this.worktableSetup.GetAllSockets().ForEach(socket => socket.Position = socket.SocketPositionName);

            // The sorted sockets the planning pass fills, the lists the calibrate labware dialog
            // is given, the error dialog the page shows its messages in (under both its names),
            // and the page's commands.
            this.sockets = new List<SocketTO>();
            this.calibrationWorkList = new List<CalibrationWorkList>();
            this._calibrationWorkTableTOList = new RalsatraObservableList<CalibrationWorkTableTO>();
            this.errorDlgVM = container.Resolve<IErrorDialogViewModel>();
            this._errorDialogHandle = this.errorDlgVM;
            this.CreateLocalCommands();
        }

        private IEventAggregator EventAggregator
        {
            get { return this.eventAggregator; }
        }

        private IBusyDialogViewModel busyDialogViewModel
        {
            get { return this.busyDlgVM; }
            set { this.busyDlgVM = value; this._busyDialogHandle = value; }
        }

        private IBusyDialogViewModel busyViewModel
        {
            get { return this.busyDlgVM; }
        }

        private IBusyDialogViewModel BusyViewModel
        {
            get { return this.busyDlgVM; }
        }

        private IBusyDialogViewModel _busyDialogContext
        {
            get { return this.busyDlgVM; }
        }

        private ITipRackViewModel tipRackSocketViewModel
        {
            get { return this.tipRackViewModel; }
            set { this.tipRackViewModel = value; }
        }

        private ICoreEngineRunPlanningProxy _coreEngineRunPlanningProxy
        {
            get { return this._ceRunPlanningProxy; }
            set { this._ceRunPlanningProxy = value; }
        }

        private ICoreEngineRunControlProxy _runControlProxy
        {
            get { return this.runControlProxy; }
            set { this.runControlProxy = value; }
        }

        private ICoreEngineCalibrationProxy calibrationServiceInstance
        {
            get { return this.calibrationProxy; }
            set { this.calibrationProxy = value; }
        }

        private List<SocketTO> _sockets
        {
            get { return this.sockets; }
        }

        private WorktableSetup _worktableSetup
        {
            get { return this.worktableSetup; }
        }

        private RunConfiguration machineInformation
        {
            get { return this.runConfiguration; }
        }

        private ManualResetEvent _slim = new ManualResetEvent(false);
        private ManualResetEvent _signalForBackgroundMethodRunning = new ManualResetEvent(true);
        private SocketTO _socket;
        private bool isWellPositionIndependant;
        private bool isCalibrateWorktable;
        private bool isCoreEngineAvailable;
        private bool _isCalibrationFailed;

        // A new page plans on its first load (OnViewLoaded), and each completed pass sets this
        // again; a load back from the run page clears it, so the work table is not planned again.
        private bool IsTheFirtValidationCompleted { get; set; } = true;

        // Nothing holds the page back from loading its reagents: the planning pass plans them.
        private bool IsReagentLoadingDone { get; set; } = true;

        private bool IsEditMode { get; set; }

        private SocketTO CurrentSocketTO { get; set; }

        private SocketTO EmptySocketTO { get; set; }

        private RalsatraObservableList<SocketTO> WorkTableSocketTOs { get; set; }

        private RalsatraObservableList<SocketTO> WorkTableCollection { get; set; }

        private RalsatraObservableList<SocketTO> Sockets { get; set; }

        /// <summary>
        /// The calibration service of the core engine (the calibration proxy).
        /// </summary>
        /// <returns>The calibration proxy.</returns>
        private ICoreEngineCalibrationProxy CalibrationService()
        {
            return this.CreateCalibrationProxy();
        }

        // The loading views of the worktable page are its socket views.
        private IInputPlateViewModel sampleLoadingViewModel
        {
            get { return this.inputPlateViewModel; }
        }

        private IReagentViewModel reagentLoadingViewModel
        {
            get { return this.reagentViewModel; }
        }

        private ITipRackViewModel tipLoadingViewModel
        {
            get { return this.tipRackViewModel; }
        }

        private IOutputPlateViewModel eluateLoadingViewModel
        {
            get { return this.outputPlateViewModel; }
        }

        private IWasteBottleViewModel deckLoadingViewModel
        {
            get { return this.wasteBottleViewModel; }
        }

        private IFilterPlateViewModel carrierLoadingViewModel
        {
            get { return this.filterPlateViewModel; }
        }

        private IFilterOutputPlateViewModel adapterTubeLoadingViewModel
        {
            get { return this.filterOutputPlateViewModel; }
        }

        /// <summary>
        /// The tip rack canvas of the selected socket (the tip rack view model).
        /// </summary>
        private ITipRackViewModel ImageCanvasViewModel
        {
            get { return this.tipRackViewModel; }
        }

        private IErrorDialogViewModel DialogHelper
        {
            get { return this.errorDlgVM; }
        }

        // The text the core engine connection error names; each name reads the one field.
        private string coreEngineEndpoint
        {
            get { return this.IoConnectivityMessage; }
        }

        private string coreEngineModuleName
        {
            get { return this.IoConnectivityMessage; }
        }

        private string CoreEngineNotAvailableMessage
        {
            get { return this.IoConnectivityMessage; }
        }

        private string _errorMsg
        {
            get { return this.IoConnectivityMessage; }
        }

        /// <summary>
        /// The plan the core engine returned for the last run configuration.
        /// </summary>
        private RunConfiguration result;

        private List<WorktableSocket> availableCustomTipRackList;

        private Plate DisplayImageBytes;

        private RalsatraObservableList<byte> ImageBytes = new RalsatraObservableList<byte>();

        private List<SocketTO> sortedSockets
        {
            get { return this.sockets; }
            set { this.sockets = value; }
        }

        private ICoreEngineRunPlanningProxy coreApiToUse
        {
            get { return this.runPlanningProxy; }
            set { this.runPlanningProxy = value; }
        }

        private ICoreEngineRunControlProxy _proxy
        {
            get { return this.runControlProxy; }
            set { this.runControlProxy = value; }
        }

        /// <summary>
        /// The calibration proxy, created on first use after the last one was closed.
        /// </summary>
        /// <returns>The calibration proxy.</returns>
        private ICoreEngineCalibrationProxy CreateCalibrationProxy()
        {
            if (this.calibrationProxy == null)
            {
                this.calibrationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();
            }

            return this.calibrationProxy;
        }

        /// <summary>
        /// The labware management proxy of the core engine, created on first use.
        /// </summary>
        /// <returns>The labware management proxy.</returns>
        private ICoreEngineLabwareManagementProxy CreateCoreEngineProxy()
        {
            if (this.labwareManagementProxy == null || this.labwareManagementProxy.State != CommunicationState.Created && this.labwareManagementProxy.State != CommunicationState.Opened)
            {
                this.labwareManagementProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
            }

            return this.labwareManagementProxy;
        }

        /// <summary>
        /// The run planning proxy of the core engine, created on first use after the last one was closed.
        /// </summary>
        /// <returns>The run planning proxy.</returns>
        private ICoreEngineRunPlanningProxy GetCoreApiToUse()
        {
            if (this.runPlanningProxy == null)
            {
                this.runPlanningProxy = this.Container.Resolve<ICoreEngineRunPlanningProxy>();
            }

            return this.runPlanningProxy;
        }

        /// <summary>
        /// The run control proxy of the core engine, created on first use after the last one was closed.
        /// </summary>
        /// <returns>The run control proxy.</returns>
        private ICoreEngineRunControlProxy GetProxy()
        {
            if (this.runControlProxy == null)
            {
                this.runControlProxy = this.Container.Resolve<ICoreEngineRunControlProxy>();
            }

            return this.runControlProxy;
        }
    }
}
