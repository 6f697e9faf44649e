/*
 * Builds the experiment wizard from its Unity container and gives the wizard's other partial
 * pieces the many names they use for the same objects. The constructor resolves the services and
 * the five step pages into single fields, hands every page the wizard's one controller, attaches
 * one property-changed handler to each page, creates the commands and only then subscribes to the
 * two load events. Every alias below reads one of those fields, so no object is held twice. The
 * page aliases cast the interface field to its concrete view model on each read, and the settable
 * aliases write the shared field that their twins then return.
 */
namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.Events;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.CommonDialogs;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup;
    using System.Windows;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.ObjectModel.Settings.User;
    using Ralsatra.ApplicationFramework.Presentation;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Exceptions;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using System.Reflection;
    using Ralsatra.ApplicationFramework.Foundation;

    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;

    /// <summary>
    /// The wizard's constructor and the members its pieces use that none of them declares. The
    /// pieces name each step page, the controller and the services in several ways: each of
    /// those names reads the one field declared in ExperimentWizardViewModel.cs.
    /// </summary>
    public partial class ExperimentWizardViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExperimentWizardViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container of the plug-in.</param>
        public ExperimentWizardViewModel(IUnityContainer container)
            : base(container)
        {
            this.container = container;
            // Each Resolve throws if the container has no registration for the type, so the wizard
            // cannot be built without all ten of these services and pages.
            this.eventAggregator = container.Resolve<IEventAggregator>();
            this.instrumentService = container.Resolve<IGlobalVariableService>();
            // This is the only controller instance the wizard holds; the six controller aliases
            // below and ExperimentDescription in Wizard.cs all return it.
            this.qcht = container.Resolve<IQIACubeHTController>();
            this.mostRecentlyUsedService = container.Resolve<IMostRecentlyUsedService>();
            this.coreEngineRobotAccessProxy = container.Resolve<ICoreEngineRobotAccessProxy>();
            this.setupVM = container.Resolve<ISetupViewModel>();
            this.plateSelectionVM = container.Resolve<IPlateSelectionViewModel>();
            this.plateAssignmentVM = container.Resolve<IPlateAssignmentViewModel>();
            this.workTableVM = container.Resolve<IWorkTableViewModel>();
            this.runVM = container.Resolve<IRunViewModel>();

            // The pages work on this wizard's experiment: each gets the wizard's controller (the
            // controller is registered per resolve, so a page resolving its own would get another).
            this.setupVM.Controller = this.qcht;
            this.plateSelectionVM.Controller = this.qcht;
            this.plateAssignmentVM.Controller = this.qcht;
            this.workTableVM.Controller = this.qcht;
            this.runVM.Controller = this.qcht;

            // OnRelease detaches these handlers again.
            _saveWorkTableViewModel.PropertyChanged += PageViewModelPropertyChanged;
            // With the line above, these five subscriptions cover all five pages:
            // _saveWorkTableViewModel is the plate selection page and _chemistryWorktableViewModel
            // the plate assignment page. Each alias is an as cast, so a page that is not its
            // concrete view model type gives null, and the subscription throws. Attaching after
            // the Controller assignments means any change notice those assignments raise does not
            // reach PageViewModelPropertyChanged.
            _setupViewModel.PropertyChanged += PageViewModelPropertyChanged;
            _worktableViewModel.PropertyChanged += PageViewModelPropertyChanged;
            _chemistryWorktableViewModel.PropertyChanged += PageViewModelPropertyChanged;
            _runViewModel.PropertyChanged += PageViewModelPropertyChanged;

            // Commands are created after the handlers and before the subscriptions below, so the
            // commands already exist when a load event first reaches the wizard.
            this.CreateLocalCommands();

            // The wizard takes the experiment or template to load until it is prepared; OnPrepare
            // unsubscribes both.
            this.eventAggregator.GetEvent<LoadExperimentEvent>().Subscribe(this.LoadExperiment);
            this.eventAggregator.GetEvent<LoadExperimentFromTemplateEvent>().Subscribe(this.LoadExperimentFromTemplate);
        }

        #region The step pages

        /// <summary>
        /// Four names for the setup page, and Wizard.cs adds TabletPageViewModel; none caches, and
        /// each casts setupVM again on every read.
        /// </summary>
        private SetupViewModel RunSetupStepPage
        {
            get { return this.setupVM as SetupViewModel; }
        }

        private SetupViewModel setupPage
        {
            get { return this.setupVM as SetupViewModel; }
        }

        private SetupViewModel _setup
        {
            get { return this.setupVM as SetupViewModel; }
        }

        private SetupViewModel _setupViewModel
        {
            get { return this.setupVM as SetupViewModel; }
        }

        /// <summary>
        /// Two names for the plate selection page, both casting plateSelectionVM.
        /// </summary>
        private PlateSelectionViewModel PlateSelectionStepPage
        {
            get { return this.plateSelectionVM as PlateSelectionViewModel; }
        }

        private PlateSelectionViewModel plateSelectionPage
        {
            get { return this.plateSelectionVM as PlateSelectionViewModel; }
        }

        /// <summary>
        /// Two names for the plate assignment page, both casting plateAssignmentVM.
        /// </summary>
        private PlateAssignmentViewModel PlateAssignmentStepPage
        {
            get { return this.plateAssignmentVM as PlateAssignmentViewModel; }
        }

        private PlateAssignmentViewModel plateAssignmentPage
        {
            get { return this.plateAssignmentVM as PlateAssignmentViewModel; }
        }

        /// <summary>
        /// Five names for the worktable page; each yields null if workTableVM is not a
        /// WorkTableViewModel.
        /// </summary>
        private WorkTableViewModel WorkTableStepPage
        {
            get { return this.workTableVM as WorkTableViewModel; }
        }

        private WorkTableViewModel WorktableViewModel
        {
            get { return this.workTableVM as WorkTableViewModel; }
        }

        private WorkTableViewModel _worktableViewModel
        {
            get { return this.workTableVM as WorkTableViewModel; }
        }

        private WorkTableViewModel _worktableOwl
        {
            get { return this.workTableVM as WorkTableViewModel; }
        }

        private WorkTableViewModel workTablePage
        {
            get { return this.workTableVM as WorkTableViewModel; }
        }

        /// <summary>
        /// Five names for the run page, all casting runVM on each read.
        /// </summary>
        private RunViewModel RunStepPage
        {
            get { return this.runVM as RunViewModel; }
        }

        private RunViewModel RunPageViewModel
        {
            get { return this.runVM as RunViewModel; }
        }

        private RunViewModel runPage
        {
            get { return this.runVM as RunViewModel; }
        }

        private RunViewModel _runViewModel
        {
            get { return this.runVM as RunViewModel; }
        }

        private RunViewModel _viewModelRun
        {
            get { return this.runVM as RunViewModel; }
        }

        #endregion

        #region The controller and the services

        /// <summary>
        /// Six names for the controller; unlike the page aliases these return the interface field
        /// as it is, with no cast.
        /// </summary>
        private IQIACubeHTController qIACubeHtController
        {
            get { return this.qcht; }
        }

        private IQIACubeHTController ExperimentContext
        {
            get { return this.qcht; }
        }

        private IQIACubeHTController Experiment
        {
            get { return this.qcht; }
        }

        private IQIACubeHTController _eaController
        {
            get { return this.qcht; }
        }

        private IQIACubeHTController _qchtExperiment
        {
            get { return this.qcht; }
        }

        private IQIACubeHTController _runControllerProxy
        {
            get { return this.qcht; }
        }

        /// <summary>
        /// Two names for the event aggregator resolved in the constructor.
        /// </summary>
        private IEventAggregator EventAggregator
        {
            get { return this.eventAggregator; }
        }

        private IEventAggregator _eventAggregator
        {
            get { return this.eventAggregator; }
        }

        /// <summary>
        /// Three names for instrumentService, the resolved IGlobalVariableService; Wizard.cs adds
        /// RunState.
        /// </summary>
        private IGlobalVariableService _globalVariableService
        {
            get { return this.instrumentService; }
        }

        private IGlobalVariableService _instrumentManager
        {
            get { return this.instrumentService; }
        }

        private IGlobalVariableService Data
        {
            get { return this.instrumentService; }
        }

        /// <summary>
        /// Two names for the container stored by the constructor.
        /// </summary>
        private IUnityContainer _container
        {
            get { return this.container; }
        }

        private IUnityContainer unityContainer
        {
            get { return this.container; }
        }

        /// <summary>
        /// The constructor resolves no audit trail proxy; this setter writes
        /// auditTrailRepositoryProxy directly, and the getter returns whatever that field holds.
        /// </summary>
        private IAuditTrailRepositoryProxy _auditTrailRepositoryProxy
        {
            get { return this.auditTrailRepositoryProxy; }
            set { this.auditTrailRepositoryProxy = value; }
        }

        /// <summary>
        /// Two names for the most-recently-used service.
        /// </summary>
        private IMostRecentlyUsedService _mostRecentlyUsedService
        {
            get { return this.mostRecentlyUsedService; }
        }

        private IMostRecentlyUsedService RecentExperimentPath
        {
            get { return this.mostRecentlyUsedService; }
        }

        /// <summary>
        /// Both names write saveFileDialogViewModel, and SelectFileDialog in Wizard.cs reads it.
        /// IsSaveAs tests its runtime type, so the object assigned here decides whether a save
        /// counts as Save As.
        /// </summary>
        private IExtendedSaveFileDialogViewModel _saveViewModel
        {
            get { return this.saveFileDialogViewModel; }
            set { this.saveFileDialogViewModel = value; }
        }

        private IExtendedSaveFileDialogViewModel extendedSaveFileDialogViewModel
        {
            get { return this.saveFileDialogViewModel; }
            set { this.saveFileDialogViewModel = value; }
        }

        /// <summary>
        /// The constructor does not set fileOptionsViewModel; this property reads and writes it.
        /// </summary>
        private IFileOptionsViewModel _fileOptions
        {
            get { return this.fileOptionsViewModel; }
            set { this.fileOptionsViewModel = value; }
        }

        /// <summary>
        /// The only name for the robot access proxy.
        /// </summary>
        private ICoreEngineRobotAccessProxy RobotAccess
        {
            get { return this.coreEngineRobotAccessProxy; }
        }

        #endregion

        #region State used under other or obfuscated names

        /// <summary>
        /// Both flags start false when the wizard is built.
        /// </summary>
        private bool isPageMovedForEngineOutage;
        private bool isRunCancelledOrStopped;
        /// <summary>
        /// The two navigation flags: the review of the plate assignment done (which also lets Next
        /// leave a worktable page that has no worktable) and selected. SetupWorktableVisibility
        /// sets both for an editable experiment on an idle instrument, and clears them when the
        /// instrument is busy.
        /// </summary>
        private bool _isReviewSelected;
        private bool _classReviewDoneByUser;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool isImageValidated;

        /// <summary>
        /// Whether the wizard's pages are enabled for editing and running: Start needs it.
        /// </summary>
        private bool isValidate
        {
            // The property has no storage of its own. It reads and writes IsEnabledWizardPages, so
            // the two names can never disagree.
            get { return this.IsEnabledWizardPages; }
            set { this.IsEnabledWizardPages = value; }
        }

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _promptReportSaving;
        /// <summary>
        /// These auto-properties start false. So the pages count as not enabled, and
        /// newExperimentFromExisting in Wizard.cs reads false, until something sets them.
        /// </summary>
        private bool PageStateUpdated { get; set; }
        private bool IsEditExperimentMiscellaneous { get; set; }
        private bool IsEnabledWizardPages { get; set; }

        #endregion
    }
}
