namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Threading;
    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.TroubleshootingTestClasses;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.CoreApp.CommonDialogs.Resources;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Events.Service;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using Task = System.Threading.Tasks.Task;

    /// <summary>
    /// TroubleShootingTest Step ViewModel.
    /// </summary>    
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed.")]
    public class TroubleshootingTestsViewModel : FixedPageViewModelBase, ITroubleshootingTestsViewModel
    {
        #region Fields
        /// <summary>
        /// ProgressPercentage
        /// </summary>
        private double progressPercentage;

        /// <summary>
        /// TroubleShootingTests TransferObject
        /// </summary>
        private TroubleshootingTestsTO troubleshootingTestsTO;

        /// <summary>
        /// RunTestButtonLabel - Run/Stop Test
        /// </summary>
        private string runTestButtonLabel;

        /// <summary>
        /// AllTestSelected
        /// </summary>
        private bool allTestSelected;

        /// <summary>
        /// IsTestRunning
        /// </summary>
        private bool isTestRunning;

        /// <summary>
        /// IsCustomPressureReadOnly
        /// </summary>
        private bool isCustomPressureReadOnly;

        /// <summary>
        /// IEventAggregator Instance.  
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// IErrorDialogViewModel Instance.  
        /// </summary>
        private IErrorDialogViewModel _errorDialogViewModel;

        /// <summary>
        /// TestStatus Translator for TestStatus Enum
        /// </summary>
        private EnumTranslator<TestStatus> testStatusTranslator;

        /// <summary>
        /// TestResult Translator for TestResult Enum
        /// </summary>
        private EnumTranslator<DraviTec.CoreApp.CommonDialogs.TransferObject.TestResult> testResultTranslator;

        /// <summary>
        /// TestSetup ViewModel
        /// </summary>
        private ITestSetupViewModel _testSetupViewModel;

        /// <summary>
        /// isTestStopExectution
        /// </summary>
        private bool isTestStopExectution;

        /// <summary>
        /// TestListToBeExecuted
        /// </summary>
        private List<TestTO> testListToBeExecuted = new List<TestTO>();

        /// <summary>
        /// TotalTestCounte
        /// </summary>
        private int totalTestCount;

        /// <summary>
        /// Total Test Operation Count
        /// </summary>
        private int totalOperationCount = 0;

        /// <summary>
        /// CoreEngine Monitoring Proxy
        /// </summary>
        private ICoreEngineMonitoringProxy _coreEngineMonitoringProxy;

        /// <summary>
        /// To prevent from closing application when instrument is running test.
        /// </summary>
        private bool preventApplicationShutdown;

        /// <summary>
        /// CoreEngine Maintenance Proxy.
        /// </summary>
        private ICoreEngineMaintenanceProxy _coreEngineMaintenanceProxy;

        /// <summary>
        /// CoreEngine Robot Access Proxy.
        /// </summary>
        private ICoreEngineRobotAccessProxy _coreEngineRobotAccessProxy;

        /// <summary>
        /// IRalsatraLoggerFacade
        /// </summary>
        private IRalsatraLoggerFacade logger;

        /// <summary>
        /// VacuumStatusThread
        /// </summary>
        private Thread vacuumStatusThread = null;

        /// <summary>
        /// RunTestCommand
        /// </summary>
        private RalsatraCommand runTestCommand;

        /// <summary>
        /// ApplyVacuumCommand
        /// </summary>
        private RalsatraCommand applyVacuumCommand;

        /// <summary>
        /// StopVacuumCommand
        /// </summary>
        private RalsatraCommand stopVacuumCommand;

        /// <summary>
        /// PinchValvePositionWasteCommand
        /// </summary>
        private RalsatraCommand pinchValvePositionWasteCommand;

        /// <summary>
        /// PinchValvePositionHomeCommand
        /// </summary>
        private RalsatraCommand pinchValvePositionHomeCommand;

        /// <summary>
        /// PinchValvePositionElutionCommand
        /// </summary>
        private RalsatraCommand pinchValvePositionElutionCommand;

        /// <summary>
        /// CarriagePositionWasteCommand
        /// </summary>
        private RalsatraCommand carriagePositionWasteCommand;

        /// <summary>
        /// CarriagePositionElutionCommand
        /// </summary>
        private RalsatraCommand carriagePositionElutionCommand;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="TroubleshootingTestsViewModel" /> class.
        /// </summary> 
        /// <param name="container">IUnityContainer instance.</param>
        /// <param name="eventAggregator">IEventAggregator instance.</param>
        public TroubleshootingTestsViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this.testStatusTranslator = new EnumTranslator<TestStatus>();
            this.testResultTranslator = new EnumTranslator<DraviTec.CoreApp.CommonDialogs.TransferObject.TestResult>();
            // Commands are created before anything else, so they exist whenever
            // ReevaluateCommandsCanExecute runs.
            this.CreateLocalCommands();
            this._eventAggregator = eventAggregator;
            this._errorDialogViewModel = container.Resolve<IErrorDialogViewModel>();

            this.DisplayName = Resources.Titles.Service_Troubleshooting_Tests_ViewModel_title;
            this.troubleshootingTestsTO = new TroubleshootingTestsTO();
            this.RunTestButtonLabel = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Service_TroubleshootingTests_Run_Button_lbl;

            // One setup dialog view model is resolved here and reused for every test prompt and
            // post-test message.
            this._testSetupViewModel = this.Container.Resolve<ITestSetupViewModel>();
        }
        #endregion

        #region Properties        
        /// <summary>
        /// Gets or sets CoreEngine Logger.
        /// </summary>
        public IRalsatraLoggerFacade RalsatraLogger
        {
            get
            {
                // The logger is created on first use and kept afterwards.
                if (this.logger == null)
                {
                    this.logger = this.GetLogger();
                }

                return this.logger;
            }
        }
        
        /// <summary>
        /// Gets or sets CoreEngine Maintenance Proxy.
        /// </summary>        
        private ICoreEngineMaintenanceProxy CoreEngineMaintenanceProxy
        {
            get
            {
                if (_coreEngineMaintenanceProxy == null)
                {
                    // Command handlers clear the field after every use, so each later call through
                    // this property resolves a new proxy from the container.
                    _coreEngineMaintenanceProxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
                }

                return _coreEngineMaintenanceProxy;
            }
        }

        /// <summary>
        /// Gets or sets CoreEngine Robot Access Proxy.
        /// </summary>        
        private ICoreEngineRobotAccessProxy CoreEngineRobotAccessProxy
        {
            get
            {
                if (_coreEngineRobotAccessProxy == null)
                {
                    _coreEngineRobotAccessProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
                }

                return _coreEngineRobotAccessProxy;
            }
        }

        /// <summary>
        /// Gets the Root Dispatcher from the Application.
        /// </summary>     
        public Dispatcher RootDispatcher
        {
            // Without a running WPF application, the dispatcher of the calling thread is used
            // instead.
            get { return (Application.Current == null) ? Dispatcher.CurrentDispatcher : Application.Current.Dispatcher; }
        }

        /// <summary>
        /// Gets or Sets the ProgressPercentage for the ProgressBar
        /// </summary>
        public double ProgressPercentage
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
        /// Gets a value indicating whether active page can navigate.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }       

        /// <summary>
        /// Gets the Step label.
        /// </summary>
        /// <returns>Step Label.</returns>
        public override string StepLabel
        {
            get
            {
                return Resources.Menu.Troubleshooting_Tests_menu_title;
            }
        }

        /// <summary>
        /// Gets or sets RunTestButtonLabel - Run/Stop Test.
        /// </summary>
        public string RunTestButtonLabel
        {
            get
            {
                return this.runTestButtonLabel;
            }

            set
            {
                this.runTestButtonLabel = value;
                this.OnPropertyChanged("RunTestButtonLabel");
            }
        }

        /// <summary>
        /// Gets or sets AllTestSelected.
        /// </summary>
        public bool AllTestSelected
        {
            get
            {
                return this.allTestSelected;
            }

            set
            {
                this.allTestSelected = value;
                this.OnPropertyChanged("AllTestSelected");
            }
        }

        /// <summary>
        /// Gets or sets IsTestRunning.
        /// </summary>
        public bool IsTestRunning
        {
            get
            {
                // The getter returns the inverse of the stored flag, so it reads true when no test
                // or carriage move is in progress. Code in this class that needs the real state
                // reads the isTestRunning field instead. IsCheckBoxReadOnly exposes the uninverted
                // value.
                return !this.isTestRunning;
            }

            set
            {
                this.isTestRunning = value;
                this.OnPropertyChanged("IsTestRunning");
                this.OnPropertyChanged("IsCheckBoxReadOnly");
            }
        }

        /// <summary>
        /// Gets IsCheckBoxReadOnly.
        /// </summary>
        public bool IsCheckBoxReadOnly
        {
            get
            {
                return this.isTestRunning;
            }
        }

        /// <summary>
        /// Gets or sets isCustomPressureReadOnly.
        /// </summary>
        public bool IsCustomPressureReadOnly
        {
            get
            {
                return this.isCustomPressureReadOnly;
            }

            set
            {
                this.isCustomPressureReadOnly = value;
                this.OnPropertyChanged("IsCustomPressureReadOnly");
            }
        }

        /// <summary>
        /// Gets or sets TroubleshootingTestsTO
        /// </summary>
        public TroubleshootingTestsTO TroubleshootingTestsTO
        {
            get
            {
                return this.troubleshootingTestsTO;
            }

            set
            {
                if (this.troubleshootingTestsTO != value)
                {
                    this.troubleshootingTestsTO = value;
                    this.OnPropertyChanged("TroubleshootingTestsTO");
                }
            }
        }
        #endregion

        #region Commands and Methods
        /// <summary>
        /// InitializeCommands for ICommands to use.
        /// Creates the commands for the ViewModel based on the currently active page in the wizard. 
        /// Overriden to provide local command instances.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.RunTestCommand = new RalsatraCommand(this, this.RunTestCommandExecute, this.RunTestCommandCanExecute);
            this.ApplyVacuumCommand = new RalsatraCommand(this, this.OnApplyVacuumCommandExecute, this.OnApplyVacuumCommandCanExecute);
            this.StopVacuumCommand = new RalsatraCommand(this, this.OnStopVacuumCommandExecute, this.OnStopVacuumCommandCanExecute);
            this.PinchValvePositionWasteCommand = new RalsatraCommand(this, this.OnPinchValvePositionWasteCommandExecute, this.OnPinchValvePositionWasteCommandCanExecute);
            this.PinchValvePositionHomeCommand = new RalsatraCommand(this, this.OnPinchValvePositionHomeCommandExecute, this.OnPinchValvePositionHomeCommandCanExecute);
            this.PinchValvePositionElutionCommand = new RalsatraCommand(this, this.OnPinchValvePositionElutionCommandExecute, this.OnPinchValvePositionElutionCommandCanExecute);
            this.CarriagePositionWasteCommand = new RalsatraCommand(this, this.OnCarriagePositionWasteCommandExecute, this.OnCarriagePositionWasteCommandCanExecute);
            this.CarriagePositionElutionCommand = new RalsatraCommand(this, this.OnCarriagePositionElutionCommandExecute, this.OnCarriagePositionElutionCommandCanExecute);
        }

        #region ApplyVacuumCommand
        /// <summary>
        /// Gets or sets Apply Vacuum Command Property.
        /// </summary>        
        public RalsatraCommand ApplyVacuumCommand
        {
            get { return this.applyVacuumCommand; }
            private set { this.applyVacuumCommand = value; }
        }

        /// <summary>
        /// On ApplyVacuum Command Execution.
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        private void OnApplyVacuumCommandExecute(EmptyCommandArgument args)
        {
            try
            {
                // IsCustomPressureReadOnly doubles as the vacuum-on flag. While it is set, only
                // Stop Vacuum stays enabled; the pinch valve, carriage, run and apply commands are
                // disabled. Shutdown blocking and exclusive display are set before the call and
                // stay set, even if the call fails, until Stop Vacuum clears them.
                preventApplicationShutdown = true;
                _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(true));
                IsCustomPressureReadOnly = true;
                // The command's CanExecute requires a pressure above zero, so Value is set when
                // this runs through the command.
                CoreEngineMaintenanceProxy.SwitchVacuum(true, TroubleshootingTestsTO.CustomPressure.Value, true);
            }
            catch (EndpointNotFoundException ex)
            {
                this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
            }
            catch (CommunicationException ex)
            {
                this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
            }
            catch (TimeoutException ex)
            {
                this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
            }
            finally
            {
                // Each maintenance call uses a fresh proxy. The used one is closed and the field
                // cleared, so the lazy property resolves a new one next time. The proxy converts
                // to ICommunicationObject, which is what CloseConnection takes.
                this.CloseConnection(this.CoreEngineMaintenanceProxy);
                this._coreEngineMaintenanceProxy = null;
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// On ApplyVacuum Command CanExecute Check
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        /// <returns>If true, then command will be executed.</returns>
        private bool OnApplyVacuumCommandCanExecute(EmptyCommandArgument args)
        {
            // A null pressure makes the lifted comparison with zero false, so a missing value also
            // disables the command.
            return !IsCustomPressureReadOnly && TroubleshootingTestsTO.CustomPressure > 0 && TroubleshootingTestsTO.CustomPressure != null;
        }
        #endregion

        #region StopVacuumCommand
        /// <summary>
        /// Gets or sets Stop Vacuum Command Property.
        /// </summary>        
        public RalsatraCommand StopVacuumCommand
        {
            get { return this.stopVacuumCommand; }
            private set { this.stopVacuumCommand = value; }
        }

        /// <summary>
        /// On StopVacuum Command Execution.
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        private void OnStopVacuumCommandExecute(EmptyCommandArgument args)
        {
            try
            {
                IsCustomPressureReadOnly = false;
                CoreEngineMaintenanceProxy.SwitchVacuum(false, 0, false);
            }
            catch (EndpointNotFoundException ex)
            {
                this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
            }
            catch (CommunicationException ex)
            {
                this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
            }
            catch (TimeoutException ex)
            {
                this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
            }
            finally
            {
                this.CloseConnection(this.CoreEngineMaintenanceProxy);
                this._coreEngineMaintenanceProxy = null;
                // These are cleared in finally, so shutdown blocking and exclusive display are
                // released even when switching the vacuum off fails.
                preventApplicationShutdown = false;
                _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// On StopVacuum Command CanExecute Check
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        /// <returns>If true, then command will be executed.</returns>
        private bool OnStopVacuumCommandCanExecute(EmptyCommandArgument args)
        {
            return this.IsCustomPressureReadOnly && !this.isTestRunning;
        }
        #endregion

        #region PinchValvePositionWasteCommand
        /// <summary>
        /// Gets or sets Pinch Valve Position Waste Command Property.
        /// </summary>        
        public RalsatraCommand PinchValvePositionWasteCommand
        {
            get { return this.pinchValvePositionWasteCommand; }
            private set { this.pinchValvePositionWasteCommand = value; }
        }

        /// <summary>
        /// On PinchValvePosition Waste Command Execution.
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        private void OnPinchValvePositionWasteCommandExecute(EmptyCommandArgument args)
        {
            using (new WaitCursorBlock())
            {
                // The position is recorded before the move. Even when the call fails, CanExecute
                // treats the valve as being there until SetPostTestParameters overwrites it with
                // the reported position.
                TroubleshootingTestsTO.CurrentPinchValvePosition = PositionType.Waste;

                try
                {
                    CoreEngineMaintenanceProxy.MovePinchValve(TroubleshootingTestsTO.CurrentPinchValvePosition);
                }
                catch (EndpointNotFoundException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                catch (CommunicationException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                catch (TimeoutException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                finally
                {
                    this.CloseConnection(this.CoreEngineMaintenanceProxy);
                    this._coreEngineMaintenanceProxy = null;
                }

                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// On PinchValvePosition Waste Command CanExecute Check
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        /// <returns>If true, then command will be executed.</returns>
        private bool OnPinchValvePositionWasteCommandCanExecute(EmptyCommandArgument args)
        {
            return (TroubleshootingTestsTO.CurrentPinchValvePosition != PositionType.Waste) && !this.IsCustomPressureReadOnly;
        }
        #endregion

        #region PinchValvePositionHomeCommand
        /// <summary>
        /// Gets or sets Pinch Valve Position Home Command Property.
        /// </summary>        
        public RalsatraCommand PinchValvePositionHomeCommand
        {
            get { return this.pinchValvePositionHomeCommand; }
            private set { this.pinchValvePositionHomeCommand = value; }
        }

        /// <summary>
        /// On PinchValvePosition Home Command Execution.
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        private void OnPinchValvePositionHomeCommandExecute(EmptyCommandArgument args)
        {
            using (new WaitCursorBlock())
            {
                TroubleshootingTestsTO.CurrentPinchValvePosition = PositionType.Home;

                try
                {
                    CoreEngineMaintenanceProxy.MovePinchValve(TroubleshootingTestsTO.CurrentPinchValvePosition);
                }
                catch (EndpointNotFoundException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                catch (CommunicationException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                catch (TimeoutException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                finally
                {
                    this.CloseConnection(this.CoreEngineMaintenanceProxy);
                    this._coreEngineMaintenanceProxy = null;
                }

                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// On PinchValvePosition Home Command CanExecute Check
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        /// <returns>If true, then command will be executed.</returns>
        private bool OnPinchValvePositionHomeCommandCanExecute(EmptyCommandArgument args)
        {
            return (TroubleshootingTestsTO.CurrentPinchValvePosition != PositionType.Home) && !this.IsCustomPressureReadOnly;
        }
        #endregion

        #region PinchValvePositionElutionCommand
        /// <summary>
        /// Gets or sets Pinch Valve Position Elution Command Property.
        /// </summary>        
        public RalsatraCommand PinchValvePositionElutionCommand
        {
            get { return this.pinchValvePositionElutionCommand; }
            private set { this.pinchValvePositionElutionCommand = value; }
        }

        /// <summary>
        /// On PinchValvePosition Elution Command Execution.
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        private void OnPinchValvePositionElutionCommandExecute(EmptyCommandArgument args)
        {
            using (new WaitCursorBlock())
            {
                TroubleshootingTestsTO.CurrentPinchValvePosition = PositionType.Elution;

                try
                {
                    CoreEngineMaintenanceProxy.MovePinchValve(TroubleshootingTestsTO.CurrentPinchValvePosition);
                }
                catch (EndpointNotFoundException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                catch (CommunicationException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                catch (TimeoutException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                finally
                {
                    this.CloseConnection(this.CoreEngineMaintenanceProxy);
                    this._coreEngineMaintenanceProxy = null;
                }

                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// On PinchValvePosition Elution Command CanExecute Check
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        /// <returns>If true, then command will be executed.</returns>
        private bool OnPinchValvePositionElutionCommandCanExecute(EmptyCommandArgument args)
        {
            return (TroubleshootingTestsTO.CurrentPinchValvePosition != PositionType.Elution) && !this.IsCustomPressureReadOnly;
        }
        #endregion

        #region CarriagePositionWasteCommand
        /// <summary>
        /// Gets or sets Carriage Position Waste Command Property.
        /// </summary>        
        public RalsatraCommand CarriagePositionWasteCommand
        {
            get { return this.carriagePositionWasteCommand; }
            private set { this.carriagePositionWasteCommand = value; }
        }

        /// <summary>
        /// On CarriagePosition Waste Command Execution.
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        private void OnCarriagePositionWasteCommandExecute(EmptyCommandArgument args)
        {
            // IsTestRunning is set for the move so the checkboxes lock and the polling thread
            // skips its status reads. OnActivate and OnDeactivate also do nothing while it is set.
            this.IsTestRunning = true;
            this.IsCustomPressureReadOnly = true;
            this.RunTestCommand.RaiseCanExecuteChanged();
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(true));

            Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // All axes are homed before the carriage moves, and both calls run on a
                        // worker task. The completion event below is published after a success or
                        // one of the caught failures, and OnCommandExecuteComplete then unlocks
                        // the step.
                        CoreEngineMaintenanceProxy.HomeAllAxes();
                        CoreEngineMaintenanceProxy.MoveCarriageToPosition(PositionType.Waste);
                    }
                    catch (EndpointNotFoundException ex)
                    {
                        this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                    }
                    catch (CommunicationException ex)
                    {
                        this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                    }
                    catch (TimeoutException ex)
                    {
                        this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                    }
                    finally
                    {
                        this.CloseConnection(this.CoreEngineMaintenanceProxy);
                        this._coreEngineMaintenanceProxy = null;
                    }

                    _eventAggregator.GetEvent<CommandExecuteCompletedEvent>().Publish(null);
                }); 
        }

        /// <summary>
        /// On CarriagePosition Waste Command CanExecute Check
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        /// <returns>If true, then command will be executed.</returns>
        private bool OnCarriagePositionWasteCommandCanExecute(EmptyCommandArgument args)
        {
            return (TroubleshootingTestsTO.CurrentCarriagePosition != PositionType.Waste) && !this.IsCustomPressureReadOnly;
        }
        #endregion

        #region CarriagePositionElutionCommand
        /// <summary>
        /// Gets or sets Carriage Position Elution Command Property.
        /// </summary>        
        public RalsatraCommand CarriagePositionElutionCommand
        {
            get
            {
                return this.carriagePositionElutionCommand;
            }

            private set
            {
                this.carriagePositionElutionCommand = value;
            }
        }

        /// <summary>
        /// On CarriagePosition Elution Command Execution.
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        private void OnCarriagePositionElutionCommandExecute(EmptyCommandArgument args)
        {
            this.IsTestRunning = true;
            this.IsCustomPressureReadOnly = true;
            this.RunTestCommand.RaiseCanExecuteChanged();
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(true));

            Task.Factory.StartNew(() =>
            {
                try
                {
                    CoreEngineMaintenanceProxy.HomeAllAxes();
                    CoreEngineMaintenanceProxy.MoveCarriageToPosition(PositionType.Elution);
                }
                catch (EndpointNotFoundException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                catch (CommunicationException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                catch (TimeoutException ex)
                {
                    this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                }
                finally
                {
                    this.CloseConnection(this.CoreEngineMaintenanceProxy);
                    this._coreEngineMaintenanceProxy = null;
                }
                _eventAggregator.GetEvent<CommandExecuteCompletedEvent>().Publish(null);
            });
        }

        /// <summary>
        /// On CarriagePosition Elution Command CanExecute Check
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        /// <returns>If true, then command will be executed.</returns>
        private bool OnCarriagePositionElutionCommandCanExecute(EmptyCommandArgument args)
        {
            return (TroubleshootingTestsTO.CurrentCarriagePosition != PositionType.Elution) && !this.IsCustomPressureReadOnly;
        }
        #endregion

        #region RunTestCommand
        /// <summary>
        /// Gets or sets RunTestCommand Command Property.
        /// </summary>        
        public RalsatraCommand RunTestCommand
        {
            get { return this.runTestCommand; }
            private set { this.runTestCommand = value; }
        }

        /// <summary>
        /// On Run Command Execution.
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Required.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Required.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "rs:Needed")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Required")]
        private void RunTestCommandExecute(EmptyCommandArgument args)
        {
            // The button label doubles as the run state. While it equals the Run text, a press
            // starts a run; once it is switched to the Stop text, a press stops it. Both texts
            // must stay distinct and come from the same resources used in these comparisons.
            if (RunTestButtonLabel == DraviTec.CoreApp.CommonDialogs.Resources
                .Labels.Service_TroubleshootingTests_Run_Button_lbl)
            {
                // This is a snapshot of the checked tests, and only its count and first entry are
                // used. Later tests are picked by status in OnTestExecuteComplete, not from this
                // list.
                testListToBeExecuted = TroubleshootingTestsTO.TestTOList.Where(t => t.IsChecked).ToList<TestTO>();
                totalTestCount = testListToBeExecuted.Count;
                // With no checked test nothing happens. This also keeps the progress divisions
                // from using a zero count.
                if (totalTestCount > 0)
                {
                    // Disables all other test cases selection checkbox.
                    IsTestRunning = true;

                    // Stop test variable, now run test
                    isTestStopExectution = false;

                    // Updating the Button Text
                    RunTestButtonLabel = DraviTec.CoreApp.CommonDialogs.Resources.Labels.
                        Service_TroubleshootingTests_Stop_Button_lbl;

                    // Initializing Progress Bar
                    totalOperationCount = 0;
                    ProgressPercentage = (Convert.ToDouble(totalOperationCount) / Convert.ToDouble(totalTestCount)) * 100d;

                    // Before Test execution, set preventApplicationShutdown
                    this.preventApplicationShutdown = true;

                    _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(true));

                    // Reseting TestStatus and TestResult for all the test 
                    foreach (TestTO testTO in TroubleshootingTestsTO.TestTOList)
                    {
                        // Results are cleared for all tests. Unchecked tests become Skipped, so
                        // only the checked ones are Pending and can be picked.
                        testTO.Result = null;
                        if (testTO.IsChecked)
                        {
                            testTO.Status = this.testStatusTranslator.Translate(TestStatus.Pending);
                        }
                        else
                        {
                            testTO.Status = this.testStatusTranslator.Translate(TestStatus.Skipped);
                        }
                    }

                    // Only the first test is started here; the rest are chained from
                    // OnTestExecuteComplete.
                    totalOperationCount = ExecuteEachTest(testListToBeExecuted.First());

                    GetCurrentVacuumStatus();
                }
            }
            else if (RunTestButtonLabel == DraviTec.CoreApp.CommonDialogs.Resources.Labels.
                Service_TroubleshootingTests_Stop_Button_lbl)
            {
                StopTestExecution();
            }
        }

        /// <summary>
        /// On RunTest Command CanExecute Check
        /// </summary>
        /// <param name="args">Empty Command Argument.</param>
        /// <returns>If true, then command will be executed.</returns>
        private bool RunTestCommandCanExecute(EmptyCommandArgument args)
        {
            // No run can start while vacuum is applied or while no test is checked.
            return !IsCustomPressureReadOnly ? TroubleshootingTestsTO.TestTOList.Where(t => t.IsChecked).Count() > 0 : false;
        }

        /// <summary>
        /// Helper Command Reevaluation Method - Execute the actions required when some property of the view model
        /// changes and might impact the command state.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();

            // Every command whose CanExecute depends on vacuum, positions or checked tests is
            // refreshed here. A new command of that kind needs a line here as well.
            this.PinchValvePositionWasteCommand.RaiseCanExecuteChanged();
            this.PinchValvePositionHomeCommand.RaiseCanExecuteChanged();
            this.PinchValvePositionElutionCommand.RaiseCanExecuteChanged();
            this.CarriagePositionWasteCommand.RaiseCanExecuteChanged();
            this.CarriagePositionElutionCommand.RaiseCanExecuteChanged();
            this.ApplyVacuumCommand.RaiseCanExecuteChanged();
            this.StopVacuumCommand.RaiseCanExecuteChanged();
            this.RunTestCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// To Stop the Test Execution, Stop Command will be Called on TestCase and End the CoreEngineTest if running.
        /// </summary>
        private void StopTestExecution()
        {
            try
            {
                // The test is stopped first and the vacuum switched off after it. If either call
                // fails, the statuses, progress, label and flags below stay as they were and only
                // the log records the failure.
                CoreEngineMaintenanceProxy.StopTest();
                CoreEngineMaintenanceProxy.SwitchVacuum(false, 0, false);

                // Updating Test For Stopped Status This Test Status updation need's to be Added 
                // here as after stopping test execution there is no callback.
                foreach (TestTO testTO in TroubleshootingTestsTO.TestTOList.Where(t => t.IsChecked &&
                    t.Status.Value != TestStatus.Skipped && t.Status.Value != TestStatus.Unassigned))
                {
                    // Every checked test that is not Skipped or Unassigned is set to Stopped. As a
                    // result, OnTestExecuteComplete finds nothing Pending, and a test still
                    // executing on its task keeps this status.
                    testTO.Status = this.testStatusTranslator.Translate(TestStatus.Stopped);
                }

                // Updating ProgressBar for Unfinished Operation
                totalOperationCount = totalTestCount;
                // The numerator is made equal to the denominator, so the bar shows 100 for an
                // interrupted run.
                ProgressPercentage = (Convert.ToDouble(totalOperationCount) / Convert.ToDouble(totalTestCount)) * 100d;

                // Updating the Button Text
                RunTestButtonLabel = DraviTec.CoreApp.CommonDialogs.Resources.Labels.
                    Service_TroubleshootingTests_Run_Button_lbl;

                // After Test Stop release the CoreEngine and CoreApp
                _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
                // The flag is set after the statuses, so any later ExecuteEachTest call marks its
                // test Stopped instead of running it.
                isTestStopExectution = true;

                IsTestRunning = false;
                preventApplicationShutdown = false;
                GetCurrentVacuumStatus();
                ReevaluateCommandsCanExecute();
            }
            catch (EndpointNotFoundException ex)
            {
                this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
            }
            catch (CommunicationException ex)
            {
                this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
            }
            catch (TimeoutException ex)
            {
                this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
            }
            finally
            {
                // After each test execution close the Proxy connection.
                this.CloseConnection(this.CoreEngineMaintenanceProxy);
                this._coreEngineMaintenanceProxy = null;
            }
        }

        /// <summary>
        /// To Close the Sercice Proxy Connection.
        /// <param name="proxy"> proxy to be closed.</param>
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.logger);
            }
        }

        /// <summary>
        /// Ends the current run after the robot could not be moved to rest.
        /// </summary>
        /// <param name="ex">The exception raised by the robot call.</param>
        private void EndRunAfterRobotFailure(Exception ex)
        {
            this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
            this.CloseConnection(this._coreEngineRobotAccessProxy);
            this._coreEngineRobotAccessProxy = null;
            isTestStopExectution = true;
            foreach (TestTO pendingTO in TroubleshootingTestsTO.TestTOList.Where(t => t.Status.Value == TestStatus.Pending))
            {
                pendingTO.Status = this.testStatusTranslator.Translate(TestStatus.Stopped);
            }

            RunTestButtonLabel = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Service_TroubleshootingTests_Run_Button_lbl;
            IsTestRunning = false;
            preventApplicationShutdown = false;
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Execute the Test Command and Update UI for TestStatus and TestResults
        /// </summary>
        /// <param name="testTO">Instance of TestTO</param>
        /// <returns>Last Executed Test Operation Count</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Required.")]
        private int ExecuteEachTest(TestTO testTO)
        {
            // The counter is raised before the stop check, so a test marked Stopped instead of
            // being run still counts as one operation. The value returned is the number of tests
            // passed to this method in the current run.
            totalOperationCount++;

            // Once a stop has been requested, the test is only marked Stopped. No robot move,
            // dialog or completion event follows, and that ends the chain.
            if (!isTestStopExectution)
            {
                // Before running each test, Moves the Robot to Rest Position
                using (new WaitCursorBlock())
                {
                    // The robot is moved to rest before the setup dialog appears. Unlike the
                    // maintenance proxy, this proxy is not closed after a successful move and is
                    // reused for later tests. A communication failure closes it and ends the run.
                    try
                    {
                        this.CoreEngineRobotAccessProxy.MoveToRestPosition();
                    }
                    catch (CommunicationException ex)
                    {
                        this.EndRunAfterRobotFailure(ex);
                        return totalOperationCount;
                    }
                    catch (TimeoutException ex)
                    {
                        this.EndRunAfterRobotFailure(ex);
                        return totalOperationCount;
                    }
                }
				
				// The last argument is false for the pre-test prompt; ShowMessage passes true when
				// it shows post-test information. The technician's choice is read from TestOption
				// after this call returns.
				_testSetupViewModel.ShowDialog(testTO.Test, testTO.InfoText, false);

                // Any option other than the three handled here leaves the test Pending and starts
                // nothing further.
                if (_testSetupViewModel.TestOption == DraviTec.CoreApp.CommonDialogs.TransferObject.TestOption.StartTest)
                {
                    testTO.Status = this.testStatusTranslator.Translate(TestStatus.Running);
                    // The test body runs on a worker task. Completion is reported through
                    // TestExecuteCompletedEvent, whose handler starts the next test. A failure
                    // goes to the catch and publishes no such event, so no further test of this
                    // run is started from here.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            testTO.Result = this.testResultTranslator.Translate(testTO.Execute());

                            // Checking to Stopped TestStatus not changed
                            if (testTO.Status.ToString() != this.testStatusTranslator.Translate(TestStatus.Stopped).ToString())
                            {
                                testTO.Status = this.testStatusTranslator.Translate(TestStatus.Completed);
                            }

                            _eventAggregator.GetEvent<TestExecuteCompletedEvent>().Publish(new TestExecuteCompletedEventArgs
                            {
                                TestTO = testTO
                            });
                        }
                        catch (Exception ex)
                        {
                            LogException(ex, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.
                                MessageKeys.CoreEngine_Connection_Failed_msg));
                        }
                    });
                }
                else if (_testSetupViewModel.TestOption == DraviTec.CoreApp.CommonDialogs.TransferObject.TestOption.SkipTest)
                {
                    // A skipped test publishes its completion event on the calling thread. The
                    // handler that picks the next test therefore runs before this method returns.
                    testTO.Status = this.testStatusTranslator.Translate(TestStatus.Skipped);
                    _eventAggregator.GetEvent<TestExecuteCompletedEvent>().Publish(new TestExecuteCompletedEventArgs
                    {
                        TestTO = testTO
                    });
                }
                else if (_testSetupViewModel.TestOption == DraviTec.CoreApp.CommonDialogs.TransferObject.TestOption.StopTest)
                {
                    StopTestExecution();
                }
            }
            else
            {
                // Updates the Skipped test's Status, for rest of the operation
                testTO.Status = this.testStatusTranslator.Translate(TestStatus.Stopped);
            }

            return totalOperationCount;
        }

        /// <summary>
        /// Log exception to the Core Engine logger, log message to the local logger and showerror dialog.
        /// </summary>
        /// <param name="logException">The exception to be logged and possibly shown.</param> 
        /// <param name="ralsatraMessage">The message that describes what went wrong inside the instrument.</param>
        private void LogException(Exception logException, RalsatraMessage ralsatraMessage)
        {
            RalsatraLogger.Log(RalsatraLogCategory.Instrument, logException);

            // This method is called from the test worker task, so the error dialog is shown
            // through the application dispatcher. Invoke blocks the task until the dialog call
            // returns.
            RootDispatcher.Invoke(delegate
            {
                // Show Error Dialog in the Cross Thraed MVVM using Unity System
                _errorDialogViewModel.ShowError(ralsatraMessage, DraviTec.CoreApp.CommonDialogs.Resources.Labels.ErrorDialog_HeaderName_lbl);
            });
            this.RalsatraLogger.Log(RalsatraLogLevel.Error, RalsatraLogCategory.Service, ralsatraMessage);
        }

        /// <summary>
        /// Set Troubleshooting Post test Parameters.
        /// </summary>
        /// <param name="args">TroubleshootingTestEventArgs.</param>
        private void SetPostTestParameters(TroubleshootingTestEventArgs args)
        {
            this.TroubleshootingTestsTO.CurrentCarriagePosition = args.CurrentCarriagePosition;
            this.TroubleshootingTestsTO.CurrentPinchValvePosition = args.CurrentPinchValvePosition;
            this.TroubleshootingTestsTO.CurrentPressure = args.CurrentPressure;
            this.TroubleshootingTestsTO.TargetPressure = args.TargetPressure;
            this.TroubleshootingTestsTO.PumpEffort = args.PumpEffort;
            // Pump state follows from two readings. Pump on gives Running; pump off with pressure
            // zero gives Stopped; pump off with any other pressure gives Releasing.
            if (!args.PumpState)
            {
                if (args.CurrentPressure == 0)
                {
                    this.TroubleshootingTestsTO.PumpState = CommonDialogs.TransferObject.PumpState.Stopped;
                }
                else
                {
                    this.TroubleshootingTestsTO.PumpState = CommonDialogs.TransferObject.PumpState.Releasing;
                }
            }
            else
            {
                this.TroubleshootingTestsTO.PumpState = CommonDialogs.TransferObject.PumpState.Running;
            }

            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        ///  OnTestExecuteComplete is subscribed to TestExecuteCompleteEvent, execute each test, and on complete update progressBar and state.
        /// </summary>
        /// <param name="args">TestExecuteCompleteEventArgs passed.</param>
        private void OnTestExecuteComplete(TestExecuteCompletedEventArgs args)
        {
            // Finding TestListToBeExecuted again for further execution
            List<TestTO> testListToBeExecutedAgain = TroubleshootingTestsTO.TestTOList.Where(t => t.Status.Value ==
                TestStatus.Pending).ToList<TestTO>();

            // Progress is computed before the next test is started, so it reflects tests already
            // handed over. With four checked tests it reads 25, 50, 75 and then 100 as each one
            // completes. totalTestCount is above zero here, because a run only starts with at
            // least one checked test.
            ProgressPercentage = (Convert.ToDouble(totalOperationCount) / Convert.ToDouble(totalTestCount)) * 100d;

            // The next test is the first entry in list order whose status is Pending. The test
            // just started was switched to Running, and finished, skipped or stopped ones carry
            // other statuses, so none is picked twice. When nothing is Pending, the run ends and
            // the step is released.
            if (testListToBeExecutedAgain.Count > 0)
            {
                ExecuteEachTest(testListToBeExecutedAgain.First());
            }
            else
            {
                using (new WaitCursorBlock())
                {
                    //// Updating the Button Text, Update's a When All Test Completes Successfully
                    RunTestButtonLabel = DraviTec.CoreApp.CommonDialogs.Resources.Labels
                        .Service_TroubleshootingTests_Run_Button_lbl;

                    // After the last test execution release the test exclusive display
                    // Enables all other test cases selection checkbox.
                    IsTestRunning = false;
                    // Releasing shutdown blocking and exclusive display here ends a run whose last
                    // test finished, was stopped or was skipped.
                    preventApplicationShutdown = false;
                    _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
                }
            }

            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// On Command Execute Completed
        /// </summary>
        /// <param name="arg">EmptyEventArgument</param>
        private void OnCommandExecuteComplete(EmptyEventArgument arg)
        {
            this.IsTestRunning = false;
            this.IsCustomPressureReadOnly = false;
            // This undoes what the carriage commands locked, and it also clears the vacuum-on
            // flag.
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));

            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// CheckUncheckAllTests : Sets All Tests to Check Either True or False 
        /// </summary>
        /// <param name="isChecked">bool isChecked</param>
        public void CheckUncheckAllTests(bool isChecked)
        {
            foreach (TestTO testTO in this.TroubleshootingTestsTO.TestTOList)
            {
                testTO.IsChecked = isChecked;
            }
            // Each IsChecked change fires TestTO_PropertyChanged for subscribed tests, so commands
            // are re-evaluated once per test.
            AllTestSelected = isChecked;
        }

        /// <summary>
        /// Initializes list of TestTO.
        /// </summary>
        private void InitializeTestTOList()
        {
            // Tests are created only once. Later activations reuse the same instances along with
            // their last statuses and results. List order is the run order, because the next test
            // is the first Pending one.
            if (this.TroubleshootingTestsTO.TestTOList.Count == 0)
            {
                TestTO openCircuitTest = new OpenCircuitTest(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(openCircuitTest);

                TestTO wasteBottleAndPolycapFilterSealingTest = new WasteBottleAndPolycapFilterSealingTest(this.Container,
                    this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(wasteBottleAndPolycapFilterSealingTest);

                TestTO wasteChamberVacuumTest = new WasteChamberVacuumTest(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(wasteChamberVacuumTest);

                TestTO elutionChamberVacuumTest = new ElutionChamberVacuumTest(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(elutionChamberVacuumTest);

                TestTO vacuumCalibration = new VacuumCalibrationAndTransferCarriageSealingTest(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(vacuumCalibration);

                TestTO wasteChamberBleedDown = new WasteChamberBleedDownTime(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(wasteChamberBleedDown);

                TestTO transferCarriageMove = new TransferCarriageMoveTest(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(transferCarriageMove);

                TestTO elutionChamberBleedDown = new ElutionChamberBleedDownTime(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(elutionChamberBleedDown);

                TestTO tcPostElutionShakeAndMoveTest = new TransferCarriagePostElutionShakeAndMoveTest(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(tcPostElutionShakeAndMoveTest);

                TestTO channelingBlockTestTest = new ChannelingBlockTest(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(channelingBlockTestTest);

                TestTO qiaplateSealingOrPlateDetectionTest = new QIAplateSealingOrPlateDetectionTest(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(qiaplateSealingOrPlateDetectionTest);

                TestTO openCircuitTestCompletelyLoaded = new OpenCircuitTestCompletelyLoaded(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(openCircuitTestCompletelyLoaded);

                TestTO elutionChamberClearanceTestElutionSide = new ElutionChamberClearanceTestElutionSide(this.Container, this.RalsatraLogger);
                this.TroubleshootingTestsTO.TestTOList.Add(elutionChamberClearanceTestElutionSide);
            }

            // Unchecking All Test Case by Default
            CheckUncheckAllTests(false);

            //// Subscribing TetsTO's each checkbox changed event to update Run Button.
            foreach (TestTO testTO in this.TroubleshootingTestsTO.TestTOList)
            {
                // Handlers are attached on every call. OnDeactivate removes them with new
                // delegates; this works because delegates on the same method and target compare
                // equal.
                testTO.PropertyChanged += new PropertyChangedEventHandler(TestTO_PropertyChanged);
            }
        }

        /// <summary>
        /// Test TO's each test checkbox selection changed event, which is called to update Run.
        /// </summary>
        /// <param name="sender">Object which raise the event.</param>
        /// <param name="e">PropertyChangedEventArgs.</param>
        private void TestTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only checkbox changes matter here, because Run depends on at least one test being
            // checked.
            if (e.PropertyName == "IsChecked")
            {
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// TroubleshootingTestsTO Each Property changed event for ApplyVacuum 
        /// </summary>
        /// <param name="sender">Object which raise the event.</param>
        /// <param name="e">PropertyChangedEventArgs.</param>
        private void TroubleshootingTestsTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CustomPressure")
            {
                this.ApplyVacuumCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// GetCurrentVacuumStatus is called each time when app loads and test execution to update the Current Status.
        /// </summary>
        private void GetCurrentVacuumStatus()
        {
            // This method resolves its own proxy instead of using the shared field. Calls from the
            // polling thread therefore never close or clear the proxy the command handlers are
            // using.
            ICoreEngineMaintenanceProxy _maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                // Nothing is read from this call here; the displayed pressure, positions and pump
                // state change only in SetPostTestParameters.
                _maintenanceProxy.GetVacuumStatusForTroubleshootingTests();
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Service, ex);
            }
            catch (CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Service, ex);
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Service, ex);
            }
            finally
            {
                // Exclusive display is released after the call, whether or not the status read
                // succeeded, unless a test run or applied vacuum still holds it.
                if (!preventApplicationShutdown)
                {
                    _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
                }
                this.CloseConnection(_maintenanceProxy);
                _maintenanceProxy = null;
            }
        }

        /// <summary>
        /// UpdateVacuumStatus - A constant thread is called to Check and Update the Vacuum Status.
        /// </summary>
        private void UpdateVacuumStatus()
        {
            // The running thread's own IsAlive stays true inside this loop, so the loop ends only
            // when OnDeactivate aborts the thread. Status is read every 5000 ms while no test or
            // carriage move is in progress.
            while (Thread.CurrentThread.IsAlive)
            {
                if (!isTestRunning)
                {
                    try
                    {
                        GetCurrentVacuumStatus();
                    }
                    catch (InvalidOperationException ex)
                    {
                        this.RalsatraLogger.Log(RalsatraLogCategory.Service, ex);
                    }
                }

                // Thread is called for every 5 Seconds
                Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// OnInstrumentStatusChanged is called when TroubleshootingTestsViewModel instance loads.
        /// </summary>
        /// <param name="args">InstrumentStatusEventArgs.</param>
        private void OnInstrumentStatusChanged(InstrumentStatusEventArgs args)
        {
            // StandBy, Running or Init ends the step's run state. The stop flag makes the next
            // ExecuteEachTest call mark its test Stopped instead of running it.
            if (args.InstrumentState == InstrumentState.StandBy || args.InstrumentState == InstrumentState.Running || args.InstrumentState == InstrumentState.Init)
            {
                this.IsTestRunning = false;
                this.isTestStopExectution = true;

                // After each test execution release the test exclusive display
                _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
            }
        }

        /// <summary>
        /// CoreEngine Status Changed.
        /// </summary>
        /// <param name="args">CoreEngineStatusCheckEventArgs.</param>
        private void OnCoreEngineStatusChanged(CoreEngineStatusCheckEventArgs args)
        {
            if (!args.IsCoreEngineRunning)
            {
                this.IsTestRunning = false;
                this.isTestStopExectution = true;
            }
            else
            {
                // A running core engine also triggers InitializeTestTOList, which unchecks all
                // tests and attaches the handlers again.
                this.InitializeTestTOList();
            }
        }

        /// <summary>
        /// On Application Close Confirmation.
        /// </summary>
        /// <param name="args">CannotCloseApplicationInTestExecutionEventArgs.</param>
        private void OnApplicationClose(CannotCloseApplicationInTestExecutionEventArgs args)
        {
            // Closing is refused while a test run or applied vacuum has set this flag.
            args.CannotClose = preventApplicationShutdown;
        }

        /// <summary>
        /// Event Subscription  Handling.
        /// </summary>
        public void SubscribeEvents()
        {
            try
            {
                this._eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(OnInstrumentStatusChanged);
                this._eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(OnCoreEngineStatusChanged);
                this._eventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Subscribe(OnApplicationClose);
                this._eventAggregator.GetEvent<TestExecuteCompletedEvent>().Subscribe(this.OnTestExecuteComplete);
                this._eventAggregator.GetEvent<TroubleshootingTestEvent>().Subscribe(this.SetPostTestParameters);
                this._eventAggregator.GetEvent<CommandExecuteCompletedEvent>().Subscribe(this.OnCommandExecuteComplete);
                this.TroubleshootingTestsTO.PropertyChanged += new PropertyChangedEventHandler(TroubleshootingTestsTO_PropertyChanged);
                this._eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(ShowMessage);

                // Watch CoreEngineMonitoringProxy
                if (this._coreEngineMonitoringProxy == null || this._coreEngineMonitoringProxy.State != CommunicationState.Opened)
                {
                    this._coreEngineMonitoringProxy = Container.Resolve<ICoreEngineMonitoringProxy>();
                }

                this._coreEngineMonitoringProxy.Subscribe(MessageClass.MaintenanceMonitoring);
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Service, ex);
            }
            catch (CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Service, ex);
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Service, ex);
            }
        }

        /// <summary>
        /// Unsubscribe Event Handling.
        /// </summary>
        public void UnsubscribeEvents()
        {
            try
            {
                this._eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(OnInstrumentStatusChanged);
                this._eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(OnCoreEngineStatusChanged);
                this._eventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Unsubscribe(OnApplicationClose);
                this._eventAggregator.GetEvent<TestExecuteCompletedEvent>().Unsubscribe(this.OnTestExecuteComplete);
                this._eventAggregator.GetEvent<TroubleshootingTestEvent>().Unsubscribe(this.SetPostTestParameters);
                this._eventAggregator.GetEvent<CommandExecuteCompletedEvent>().Unsubscribe(this.OnCommandExecuteComplete);
                this.TroubleshootingTestsTO.PropertyChanged -= new PropertyChangedEventHandler(TroubleshootingTestsTO_PropertyChanged);
                this._eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(ShowMessage);
                this._coreEngineMonitoringProxy.Unsubscribe(MessageClass.MaintenanceMonitoring);
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Service, ex);
            }
            catch (CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Service, ex);
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Service, ex);
            }
        }

        /// <summary>
        /// Show Message Handling.
        /// </summary>
        /// <param name="args"> CoreEngineSynchronousMessageEventArguments.</param>
        private void ShowMessage(CoreEngineSynchronousMessageEventArguments args)
        {
            string message = args.Message.RalsatraMessage.ToString();

            // Messages are told apart by comparing their text with resource strings. The sealing
            // test name also serves as the key for finding its TestTO, whose Test must equal that
            // text.
            if (message == Common.ObjectModel.Resources.Messages.Vacuum_Pressure_Test_Falied)
            {
                IErrorDialogViewModel errorDialogViewModel = Container.Resolve<IErrorDialogViewModel>();
                errorDialogViewModel.ShowError(args.Message.RalsatraMessage, DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.Error);
            }
            else if (message == Common.ObjectModel.Resources.Messages.TestName_WasteBottleAndPolycapFilterSealingTest)
            {
                TestTO tto = TroubleshootingTestsTO.TestTOList.Where(t => t.Test == message).FirstOrDefault();
                if (tto != null)
                {
                    this._testSetupViewModel.ShowDialog(message,
                        ((WasteBottleAndPolycapFilterSealingTest)tto).PostTestInfoText, true);
                }
            }

            // Set runs only after any dialog call above has returned, so the sender stays blocked
            // until then. If a dialog call throws, the blocker is not released.
            args.Blocker.Set();
        }

        /// <summary>
        /// On Activated
        /// </summary>
        protected override void OnActivate()
        {
            // While a test or carriage move runs, activation and deactivation are ignored, so
            // subscriptions and the polling thread stay as they were.
            if (!isTestRunning)
            {
                base.OnActivate();
                // To Reset The Test Properties each time when Page or View is called!
                InitializeTestTOList();
                this.SubscribeEvents();

                // A new polling thread is started on activation unless one is still running.
                // OnDeactivate aborts it, which raises ThreadAbortException inside UpdateVacuumStatus.
                if (vacuumStatusThread == null)
                {
                    vacuumStatusThread = new Thread(UpdateVacuumStatus);
                    vacuumStatusThread.Start();
                }
            }
        }

        /// <summary>
        /// On Deactivation.
        /// </summary>
        protected override void OnDeactivate()
        {
            if (!isTestRunning)
            {
                base.OnDeactivate();
                foreach (TestTO testTO in this.TroubleshootingTestsTO.TestTOList)
                {
                    testTO.PropertyChanged -= new PropertyChangedEventHandler(TestTO_PropertyChanged);
                }

                this.UnsubscribeEvents();

                if (vacuumStatusThread != null)
                {
                    // Abort is the only way the polling loop ends.
                    vacuumStatusThread.Abort();
                    vacuumStatusThread = null;
                }
            }
        }
        #endregion

        #endregion
    }
}
