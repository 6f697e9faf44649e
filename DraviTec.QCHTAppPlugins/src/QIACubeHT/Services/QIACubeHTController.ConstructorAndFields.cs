/*
 * The constructor resolves the plug-in's services from the Unity container into fields, and the
 * many private aliases below forward to those same few backing fields. Writing through an alias
 * that has a setter (currentExperiment, qiacubeHTAssay, experimentObserver, ErrorList) therefore
 * changes what every alias of that field returns. The assay-derived aliases dereference the
 * current assay, so they need one to be set. The run-control proxy is resolved lazily, on its
 * first read. The remaining fields hold worktable-planning and run state; they start at their
 * defaults unless an initializer gives them an empty list.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.ObjectModel.Experiments;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
    using Microsoft.Practices.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Undo;
    using Unity;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using WasteBottleStatus = DraviTec.CoreApp.ObjectModel.DataType.WasteBottleStatus;
    using Position = DraviTec.Common.ObjectModel.Worktable.Position;
    using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
    using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter;

    /// <summary>
    /// The controller's constructor and the members its pieces use that none of them declares.
    /// The pieces name the same state in several ways (the experiment, its assay, the services):
    /// each of those names reads the one field declared in QIACubeHTController.cs.
    /// </summary>
    public partial class QIACubeHTController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QIACubeHTController"/> class.
        /// </summary>
        /// <param name="container">The Unity container of the plug-in.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="logger">The logger.</param>
        public QIACubeHTController(IUnityContainer container, IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
            : base(eventAggregator, logger)
        {
            // The container is kept because SelectedCoreEngineProxy resolves from it later, after
            // construction.
            this._container = container;
            this._ralsatraLoggerFacade = logger;
            // These four services are resolved eagerly, so each must already be registered in the
            // container when the controller is built. Resolving an interface that has no
            // registration makes Unity throw, and construction fails.
            this._dataService = container.Resolve<IGlobalVariableService>();
            this._configDataService = container.Resolve<IKitConfigurationService>();
            this._xmlSerializationService = container.Resolve<IXmlSerializationService>();
            this._undoManager = container.Resolve<IUndoManager>();
            // The issue list starts empty rather than null, so IssueList can be enumerated before
            // any issue is recorded. Each entry pairs a Guid with a list of positions and a status
            // message.
            this._lstFaultyLiquids = new List<Tuple<Guid, List<Position>, StatusMessage>>();
        }

        #region The experiment and its assay

        /// <summary>
        /// This is the only experiment alias with a setter. AssayBase and Experiment read the same
        /// field, so an assignment here changes what they return.
        /// </summary>
        private Experiment currentExperiment
        {
            get { return this._experiment; }
            set { this._experiment = value; }
        }

        private Experiment AssayBase
        {
            get { return this._experiment; }
        }

        private Experiment Experiment
        {
            get { return this._experiment; }
        }

        /// <summary>
        /// This is the only assay alias with a setter. Every other alias down to QIACubeHTAssay
        /// returns the same _currentSample.
        /// </summary>
        private QIACubeHTAssay qiacubeHTAssay
        {
            get { return this._currentSample; }
            set { this._currentSample = value; }
        }

        private QIACubeHTAssay qiaCubeHTAssay
        {
            get { return this._currentSample; }
        }

        private QIACubeHTAssay _qiacubeHTAssay
        {
            get { return this._currentSample; }
        }

        private QIACubeHTAssay _qiaCubeHTAssay
        {
            get { return this._currentSample; }
        }

        private QIACubeHTAssay experimentModel
        {
            get { return this._currentSample; }
        }

        private QIACubeHTAssay AppData
        {
            get { return this._currentSample; }
        }

        private QIACubeHTAssay QCHTWorkFlowController
        {
            get { return this._currentSample; }
        }

        private QIACubeHTAssay selectedAssay
        {
            get { return this._currentSample; }
        }

        private QIACubeHTAssay _assay
        {
            get { return this._currentSample; }
        }

        private QIACubeHTAssay QIACubeHTAssay
        {
            get { return this._currentSample; }
        }

        /// <summary>
        /// These aliases read a member of _currentSample, so reading one while no assay is set
        /// throws a NullReferenceException.
        /// </summary>
        private QGAssay QGAssay
        {
            get { return this._currentSample.QGAssay; }
        }

        private PlateDetails OutputPlateDetails
        {
            get { return this._currentSample.OutputPlateDetails; }
        }

        private RunInformation RunInformation
        {
            get { return this._currentSample.RunInformation; }
        }

        private string MaterialNumber
        {
            get { return this._currentSample.MaterialNumber; }
        }

        private string KitLotNumber
        {
            get { return this._currentSample.KitLotNumber; }
        }

        private DateTime? KitExpiryDate
        {
            get { return this._currentSample.KitExpiryDate; }
        }

        private List<SocketError> SocketExceptionList
        {
            get { return this._currentSample.SocketExceptionList; }
        }

        /// <summary>
        /// experimentObserver has a getter and setter over _changeObserver; replacing it swaps the
        /// observer for every piece that uses this name.
        /// </summary>
        private ChangeObserver experimentObserver
        {
            get { return this._changeObserver; }
            set { this._changeObserver = value; }
        }

        #endregion

        #region Services

        private IUnityContainer unityContainer
        {
            get { return this._container; }
        }

        /// <summary>
        /// unityContainer and Container return the same container that was passed to the
        /// constructor.
        /// </summary>
        private IUnityContainer Container
        {
            get { return this._container; }
        }

        private IGlobalVariableService globalVariableService
        {
            get { return this._dataService; }
        }

        private IGlobalVariableService _globalVariableService
        {
            get { return this._dataService; }
        }

        /// <summary>
        /// instrumentService is typed as IGlobalVariableService and returns the same _dataService
        /// as the two aliases above it.
        /// </summary>
        private IGlobalVariableService instrumentService
        {
            get { return this._dataService; }
        }

        private IKitConfigurationService kitConfigSrv
        {
            get { return this._configDataService; }
        }

        private IKitConfigurationService kitManager
        {
            get { return this._configDataService; }
        }

        private IXmlSerializationService xmlSerializationSrv
        {
            get { return this._xmlSerializationService; }
        }

        private IXmlSerializationService serializationService
        {
            get { return this._xmlSerializationService; }
        }

        /// <summary>
        /// The proxy is resolved only on the first read and then cached, so later reads reuse one
        /// instance. ICoreEngineRunControlProxy therefore needs to be registered only by first use,
        /// not at construction. This does not fill _traceabilityProxy.
        /// </summary>
        private ICoreEngineRunControlProxy SelectedCoreEngineProxy
        {
            get
            {
                if (this._runControlServiceProxy == null)
                {
                    this._runControlServiceProxy = this._container.Resolve<ICoreEngineRunControlProxy>();
                }

                return this._runControlServiceProxy;
            }
        }

        /// <summary>
        /// This alias is write-only: setting it stores into _labwareManagementServiceProxy, and
        /// reads go through that field directly.
        /// </summary>
        private ICoreEngineLabwareManagementProxy _coreEngineInstrumentConfigurationProxy
        {
            set { this._labwareManagementServiceProxy = value; }
        }

        #endregion

        #region Worktable planning state

        /// <summary>
        /// IssueList has no setter but returns the list itself, so callers that add or remove
        /// entries change the controller's list.
        /// </summary>
        private List<Tuple<Guid, List<Position>, StatusMessage>> IssueList
        {
            get { return this._lstFaultyLiquids; }
        }

        /// <summary>
        /// workTableSockets and inputSocketTO start as null, while anyStatusSocketListTO and
        /// _blockedSampleList start as empty lists and can be used at once.
        /// </summary>
        private RalsatraObservableList<SocketTO> workTableSockets;

        private SocketTO inputSocketTO;

        private RalsatraObservableList<SocketTO> anyStatusSocketListTO = new RalsatraObservableList<SocketTO>();

        private List<Sample> _blockedSampleList = new List<Sample>();

        /// <summary>
        /// The errors of the last CSV import: the list CsvFileErrorMsg gives the plate selection page.
        /// </summary>
        private List<RalsatraMessageBase> ErrorList
        {
            // The setter replaces the list object rather than its contents. Before any set, the
            // field holds the empty list from its initializer.
            get { return this._csvFileErrors; }
            set { this._csvFileErrors = value; }
        }

        private bool _hasValidPlan;

        private string _currentRunningExperimentName;

        private bool IsPackageCreated;

        private bool isRunStarted;

        private bool isRunPage;

        private PlateSelectionTO loadedPlateSelectionTO;

        private CoreApp.ObjectModel.DataType.ExperimentStatus experimentStatus;

        #endregion

        #region Fields the pieces use

        /// <summary>
        /// These fields start as false, 0 or null until a piece sets them. The exceptions are
        /// _csvFileErrors and _availableTipRackSockets, which start as empty lists.
        /// </summary>
        private bool _isWasteEmpty;
        private bool _isWasteNonempty;
        private bool _isDefaultInputLabware;
        private bool _isWorktableInvalid;
        private bool _refreshPlateSelection;
        private List<RalsatraMessageBase> _csvFileErrors = new List<RalsatraMessageBase>();
        private WorkTableTO _currentWorkTable;
        private Adapter _filterAdapter;
        private bool _isActiveExperiment;
        private ICoreEngineRunControlProxy _traceabilityProxy;
        private string _plateIdForBarcode;
        private int _requiredTips;
        private int _availableTips;
        private bool _isPageUpdatingRequired;
        private bool _isRunViewModelInitialized;
        private bool _isPlateSelectedCellsClear;
        private RunConfiguration _runConfiguration;
        private bool _tipChuteStatus;
        private Plate _filterPlate;
        private List<WorktableSocket> _updatedWorkTableSockets;
        private List<WorktableSocket> _previousRunSockets;
        private List<WorktableSocket> _availableTipRackSockets = new List<WorktableSocket>();
        private SocketTO _wasteSocket;
        private RalsatraObservableList<SocketTO> _savedWorkTableSockets;

        #endregion

        /// <summary>
        /// Whether the well holds a liquid.
        /// </summary>
        private static bool IsLiquidPresent(Well well)
        {
            // The well itself must not be null; only its Liquid is tested.
            return well.Liquid != null;
        }
    }
}
