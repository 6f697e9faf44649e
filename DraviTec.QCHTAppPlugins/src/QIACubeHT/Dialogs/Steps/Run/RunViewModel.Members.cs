/*
 * Builds the run page's view model from the plug-in's Unity container and gives its pieces the
 * names they use to read shared state. The constructor resolves the event aggregator, global
 * variable service, run progress window, monitoring proxy, error dialog and remote state monitor
 * once, creates three empty task lists, and builds the commands last. The run control, run
 * planning and labware management proxies are resolved on their first read instead, then cached in
 * their fields. The other properties only read or write a field, or return the page itself, so a
 * change made through one name shows through every other name for it.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using DraviTec.CoreApp.Infrastructure.ReportGeneration;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using System;
    using Unity;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Resources;
    using System.Timers;
    using System.Windows;
    using Microsoft.Practices.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Controllers;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using DraviTec.Common.ObjectModel;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog;
    using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
    using DraviTec.CoreApp.Infrastructure.Events.Service;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.ObjectModel.Settings.User;
    using DraviTec.Common.Infrastructure;
    using static DraviTec.Common.ObjectModel.Resources.Messages;
    using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using DraviTec.CoreApp.Controls.PlateControls;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using System.Threading;
    using PluginLabels = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels;
    using PluginMessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages.MessageKeys;
    using PluginLogMessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages.MessageKeys;
    using CommonMessageKeys = DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys;

    /// <summary>
    /// The run view model's constructor and the members its pieces use that none of them
    /// declares. Several names read the same state (the event aggregator, the run progress view
    /// model, the run information, the services): each reads the one field declared in
    /// RunViewModel.cs.
    /// </summary>
    public partial class RunViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RunViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container.</param>
        public RunViewModel(IUnityContainer container)
            : base(container)
        {
            // Keeps the container in the run field too. The properties below read the base's
            // Container instead and never this field.
            this.run = container;
            // Resolved once per page, so EventAggregator, _eventAggregator and
            // FileDialogEventAggregator all hand back this one instance.
            this.eventAggregator = container.Resolve<IEventAggregator>();
            // Read back through instrumentModel, the only other name this piece gives it.
            this.globalVariableService = container.Resolve<IGlobalVariableService>();

            // The run progress window, the engine's monitoring client whose message classes the
            // run subscribes, and the run's task lists.
            this.runProgressDialog = container.Resolve<IRunProgressViewWithClockModel>();
            // Resolved eagerly here, unlike the run control, run planning and labware proxies,
            // which wait for their first read.
            this.coreEngineMonitoringProxy = container.Resolve<ICoreEngineMonitoringProxy>();
            // These are two separate lists of tasks. _taskList in the run state piece returns this
            // one, not tskLst.
            this.taskList = new List<Task>();
            this.tskLst = new List<Task>();
            // The one list behind instrumentControl, _runProgressTaskList and popupDataModel, so
            // an item added through any of those names appears under all three.
            this.taskDetailsForReport = new List<TaskTO>();

            // The error dialog the page shows its messages in, the lab broker the run is
            // reported to, and the page's commands.
            this.errorDialogModel = container.Resolve<IErrorDialogViewModel>();
            // Read through _brokerClient. LabBroker in the message piece resolves the controller
            // again on each read rather than returning this field.
            this.remoteStateMonitorController = container.Resolve<IRemoteStateMonitorController>();
            // Called last, once every field above is assigned, so anything it reads from them is
            // already set.
            this.CreateLocalCommands();
        }

        private IEventAggregator EventAggregator
        {
            get { return this.eventAggregator; }
        }

        private IEventAggregator _eventAggregator
        {
            get { return this.eventAggregator; }
        }

        private IRunProgressViewWithClockModel _runProgressViewModel
        {
            get { return this.runProgressDialog; }
        }

        private IRunProgressViewWithClockModel _RunProgressViewModel
        {
            get { return this.runProgressDialog; }
        }

        /// <summary>
        /// Both accessors go to runInformations, so assigning through this name replaces the run
        /// information that every piece reads.
        /// </summary>
        private RunInformation _runInformation
        {
            get { return this.runInformations; }
            set { this.runInformations = value; }
        }

        private IErrorDialogViewModel ErrorDialogViewModel
        {
            get { return this.errorDialogModel; }
        }

        /// <summary>
        /// Like unityContainer, returns the base's Container, not the run field the constructor
        /// fills.
        /// </summary>
        private IUnityContainer _container
        {
            get { return this.Container; }
        }

        private IUnityContainer unityContainer
        {
            get { return this.Container; }
        }

        /// <summary>
        /// Shares runID with LIMSRunID in the message piece, so setting either one sets the id both
        /// report.
        /// </summary>
        private Guid _runId
        {
            get { return this.runID; }
            set { this.runID = value; }
        }

        private IAuditTrailRepositoryProxy auditTrailRepository
        {
            get { return this.audittrailRepositoryObj; }
            set { this.audittrailRepositoryObj = value; }
        }

        private List<TaskTO> instrumentControl
        {
            get { return this.taskDetailsForReport; }
        }

        private QCHTGlobalSettings GlobalSettings
        {
            get { return this.globalSettings; }
        }

        /// <summary>
        /// Another name for the run progress window, the same instance as _runProgressViewModel and
        /// timerService.
        /// </summary>
        private IRunProgressViewWithClockModel runMonitor
        {
            get { return this.runProgressDialog; }
        }

        private IRemoteStateMonitorController _brokerClient
        {
            get { return this.remoteStateMonitorController; }
        }

        /// <summary>
        /// Returns the whole global settings object, the same one GlobalSettings returns, not a
        /// single flag.
        /// </summary>
        private QCHTGlobalSettings _cleaningConfirmation
        {
            get { return this.globalSettings; }
        }

        private List<TaskTO> _runProgressTaskList
        {
            get { return this.taskDetailsForReport; }
        }

        private List<TaskTO> popupDataModel
        {
            get { return this.taskDetailsForReport; }
        }

        /// <summary>
        /// The run page itself holds the comment written into the plate file.
        /// </summary>
        private RunViewModel AcrobatFileData
        {
            get { return this; }
        }

        private IErrorDialogViewModel ParentDialogViewModel
        {
            get { return this.errorDialogModel; }
        }

        private IRunProgressViewWithClockModel timerService
        {
            get { return this.runProgressDialog; }
        }

        private IEventAggregator FileDialogEventAggregator
        {
            get { return this.eventAggregator; }
        }

        private ICoreEngineRunControlProxy RunControlProxy
        {
            get
            {
                // Null until the first read, which resolves and caches the proxy. Later reads
                // reuse it, and if the field is set back to null, the next read resolves a fresh
                // one.
                if (this.coreEngineControlProxyObject == null)
                {
                    this.coreEngineControlProxyObject = this.Container.Resolve<ICoreEngineRunControlProxy>();
                }

                return this.coreEngineControlProxyObject;
            }
        }

        private ICoreEngineRunPlanningProxy _runPlanning
        {
            get
            {
                if (this.coreEngineProxyObject == null)
                {
                    // Same lazy resolve-and-cache as RunControlProxy.
                    this.coreEngineProxyObject = this.Container.Resolve<ICoreEngineRunPlanningProxy>();
                }

                return this.coreEngineProxyObject;
            }
        }

        private ICoreEngineLabwareManagementProxy _labwareManagement
        {
            get
            {
                if (this.coreEngineLabwareManagementProxy == null)
                {
                    // Same lazy resolve-and-cache as RunControlProxy, for the labware proxy.
                    this.coreEngineLabwareManagementProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
                }

                return this.coreEngineLabwareManagementProxy;
            }
        }

        private IGlobalVariableService instrumentModel
        {
            get { return this.globalVariableService; }
        }

        /// <summary>
        /// Returns pauseTimer as it stands; this piece neither creates nor starts the timer.
        /// </summary>
        private System.Timers.Timer PausePopup
        {
            get { return this.pauseTimer; }
        }

        private DateTime PauseStartTime
        {
            get { return this.startPauseTime; }
            set { this.startPauseTime = value; }
        }

        /// <summary>
        /// The application setting that names the folder of the alert sound files.
        /// </summary>
        private const string SoundPath = "SoundPath";

        /// <summary>
        /// The alert sound file of a user interaction.
        /// </summary>
        private const string FileName = "FileName";

        /// <summary>
        /// Backs PauseStartTime and holds DateTime.MinValue, its default, until first set.
        /// </summary>
        private DateTime startPauseTime;

        /// <summary>
        /// Whether the cleaning question is asked after the run (the global settings' choice).
        /// </summary>
        private bool _overAllProgressValueChanged
        {
            // Reads and writes _displayCleaningConfirmation from the run state piece, so this name
            // and that field are one flag.
            get { return this._displayCleaningConfirmation; }
            set { this._displayCleaningConfirmation = value; }
        }

        private string DiscoveredReagentKit;
        private WellTargetSummaryTO WellTargetSummaryTO { get; set; }

        /// <summary>
        /// Kept apart from startPauseTime; no property here reads or writes it.
        /// </summary>
        private DateTime pauseTime;

        /// <summary>
        /// Like the other flags below, starts false as a field default until a piece sets it.
        /// </summary>
        private bool _isIonengineErrorEventOccured;
        private bool _isRunRequestProcessing;
        private bool isRunStopped;
        private bool isPlateFileSaveRequested;

        private bool isRunFailed;
        private bool isCheckVacuumDialogClosedByStop;
        private bool isRunEnded;

        /// <summary>
        /// Both start at DateTime.MinValue until a piece sets them.
        /// </summary>
        private DateTime interruptionStartTime;
        private DateTime interruptionEndTime;
        private IDisposable PNCONGCOACNCCPPAFHAGJPGBPMBMMHEDNAHN;
        private IDisposable KLPPNNPNLFCALNFGABNJPEFAGLMMOECOGNJA;
        private IDisposable MIPGOKHLBBGABAKBEEAAIEFBHIEPAAPGALIM;
        private System.ServiceModel.ICommunicationObject IILJOHJKNCGILDFPJDOAEHGFNBNHKBEHOMJN;
        private System.ServiceModel.ICommunicationObject OGNGHNAPEAPIOGONOJCKHFEPLJKJJFKMNMHE;
    }
}
