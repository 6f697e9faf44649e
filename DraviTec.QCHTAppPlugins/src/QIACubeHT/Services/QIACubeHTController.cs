/*
 * Declares the constants and instance state of the QIACubeHT controller, a partial service class
 * that derives from ServiceBase and implements IQIACubeHTController. No method is declared here.
 * The fields group worktable layout and socket data, volume calibration settings, core-engine
 * service proxies, and run, device and notification status. None of the fields except the lock
 * object has an initializer, so each starts at its type's default: null, false or zero.
 */
using DraviTec.CoreApp.CommonDialogs.Home.ObjectModel;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Undo;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media.Imaging;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    /// <summary>
    /// Class used to control global functionalities in QIACube HT.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "GeneExpressionController is coupled with 83 diffent types. Decresse class coupling.")]
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {

        #region Constants
        /// <summary>
        /// File extension for sample preparation method
        /// </summary>
        private const string QpmtExt = ".qpmt";
        private const string SelectExportTemplate = "Select ...";
        /// <summary>
        /// Ends in an underscore, so any suffix concatenated onto it stays visibly separated; for
        /// example, appending 1 gives AssayPoint_Samples_1.
        /// </summary>
        private const string SerumInputPlateSamplePrefix = "AssayPoint_Samples_";
        #endregion Constants

        #region Variable Declaration

        // Static Varibles
        private static readonly object LockObject = new object();
        /// <summary>
        /// Static, so one counter is shared by every controller instance in the process rather than
        /// held per instance; it starts at zero.
        /// </summary>
        private static int _iterator;

        private IUndoManager _undoManager;

        private IGlobalVariableService _dataService;

        private IKitConfigurationService _configDataService;
        private IXmlSerializationService _xmlSerializationService;

        /// <summary>
        /// Fully qualified, so the field's type stays fixed whichever of the imported namespaces
        /// also declare a type with the same name.
        /// </summary>
        private DraviTec.CoreApp.ObjectModel.Experiments.Experiment _experiment;
        private IRalsatraLoggerFacade _ralsatraLoggerFacade;
        private DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.QIACubeHTAssay _currentSample;

        private ChangeObserver _changeObserver;

        //TestConfig
        private DraviTec.Common.ObjectModel.Worktable.Plate _inputPlateToLoadAtIdxOne;
        /// <summary>
        /// Test-configuration field paired with the plate above; like it, the field stays null
        /// until something assigns it.
        /// </summary>
        private DraviTec.Common.ObjectModel.Worktable.Adapter _adapterToLoadAtIdxFive;
        private RunConfiguration _testRun;

        private bool _isVolumeCalibrationEnabled;
        private bool _isAllCalVolRw100DetailedConfig;
        private int _volumePercent;
        private int _step;
        private bool _isEluateInSolVolCalCorrect;
        private WorkTableTO _workTableTo;
        /// <summary>
        /// Sockets are held in three separate lists, one each for the stacker, the incubator and
        /// the thermocycler.
        /// </summary>
        private List<WorktableSocket> _stackerSockets;
        private List<WorktableSocket> _incubatorSockets;
        private List<WorktableSocket> _thermocyclerSockets;
        private RalsatraObservableList<SocketTO> _lstSocketDefaults;
        private SocketTO _externalSocketDefault;
        /// <summary>
        /// Unity dependency-injection container, typed by its interface.
        /// </summary>
        private IUnityContainer _container;

        /// <summary>
        /// Each entry pairs a Guid with a list of worktable positions and the StatusMessage
        /// recorded for them.
        /// </summary>
        private List<Tuple<Guid, List<Common.ObjectModel.Worktable.Position>, StatusMessage>> _lstFaultyLiquids;
        private IRalsatraObservableList<Common.ObjectModel.Calibration.VolumeCalibrationValue> _volCalibrationValues;

        private List<Sample> _cmiChipSampleList;
        private IUserSettingService _dataServiceUser;

        /// <summary>
        /// Core-engine access is held through four proxy interfaces, one per service area:
        /// maintenance, calibration, labware management and run control.
        /// </summary>
        private ICoreEngineMaintenanceProxy _maintenanceServiceProxy;
        private ICoreEngineCalibrationProxy _calibrationServiceProxy;
        private ICoreEngineLabwareManagementProxy _labwareManagementServiceProxy;
        private ICoreEngineRunControlProxy _runControlServiceProxy;
        private bool _canShowNotification;
        private List<RalsatraMessageBase> _messages;
        private  ExperimentStatus _runStatus;
        private bool _isMonitoringUp;
        private bool _isSelected;
        private bool _isChecked;
        private bool _isSelectionEnabled;
        private PlateSelectionTO _selectOption;
        private bool _isSampleLabelCheckEnabled;
        private string _exportStatus;
        private bool _isLidOpen;
        private bool _isWasteBottleNotification;        
        private WasteBottleStatus  _wasteBottleStatus;
        private bool _isSampleNotification;
        private string _sampleStatus;
        /// <summary>
        /// BitmapImage comes from WPF's System.Windows.Media.Imaging, so this class depends on the
        /// WPF assemblies.
        /// </summary>
        private BitmapImage _imgSource;
        private RunStatus _status;
        private RecentFileDetails _selectedRecentFile;        
        private bool _isConnectionAvailable;
        private bool _isLifterPositionFault;

        #endregion Variable Declaration
    }
}
