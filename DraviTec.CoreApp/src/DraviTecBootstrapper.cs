/*
 * Starts the WPF client: it builds and shows the main window behind a splash screen, configures
 * the Unity container and module catalog, and runs startup checks before the main region is shown.
 * InitializeModules fixes the startup order: persistence initialization first, then signature
 * checks on configuration files, then a check that the membership database file exists, then
 * environment configuration on a worker task, then main region activation and host information
 * reported to a state monitor. Most fatal startup failures log, may show an error dialog, and end
 * the process with exit code 1. After startup, unhandled exceptions are routed by type:
 * persistence and SQL CE errors end the session, FaultExceptions are dropped, and all others go to
 * the framework. The field focusedControl is shared by two handlers that put keyboard focus back
 * once the last modal dialog closes.
 */
namespace DraviTec.CoreApp {
    using System;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using System.Configuration;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.IO;
    using System.Windows.Threading;
    using System.Threading.Tasks;
    using System.Data.SqlServerCe;
    using System.Data.SqlClient;

    using Ralsatra.GalteLin;
    using Ralsatra.GalteLin.Services;
    using DraviTec.Common.Infrastructure;

    using Ralsatra.ApplicationFramework.Presentation;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;

    using DraviTec.CoreApp.Dialogs;
    using DraviTec.CoreApp.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Exceptions;
    using Microsoft.Practices.Composite.Regions;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Microsoft.Practices.Composite.Events;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Foundation.Controllers;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility;
    using DraviTec.CoreApp.Infrastructure;
    using Unity; using Unity.Lifetime;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using Microsoft.Practices.Composite.Modularity;
    using DraviTec.CoreApp.PluginManagement;
    using DraviTec.CoreApp.PluginManagement.Services.PluginManager;
    using DraviTec.CoreApp.Resources;
    using static DraviTec.CoreApp.Resources.Messages;
    using Ralsatra.ApplicationFramework.Foundation.Services;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using System.ServiceModel;
    using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
    using DraviTec.CoreApp.Infrastructure.Services;

    /// <summary>
    /// Overrides framework bootstrapper hooks; the base class decides when each override runs, and
    /// InitializeShell and InitializeModules depend on the container and shell prepared by earlier
    /// hooks.
    /// </summary>
    public class DraviTecBootstrapper : RalsatraBootstrapper {
        /// <summary>
        /// Kept after InitializeModules prepares and activates it on "MainRegion"; nothing else in
        /// this class reads it.
        /// </summary>
        private IMainRegionViewModel mainRegionViewModel;
        /// <summary>
        /// Element to get focus back once the modal dialog region is empty; written by
        /// ActiveViews_CollectionChanged and cleared by FocusedControl_IsEnabledChanged once focus
        /// has been restored.
        /// </summary>
        private UIElement focusedControl;

        public DraviTecBootstrapper(Application app)
            : base(app) {
        }

        /// <summary>
        /// Static, so other code can see it without a bootstrapper instance; true only while
        /// HandlePersistenceException runs, and set back to false only if that handler returns
        /// without ending the process.
        /// </summary>
        public static bool IsPersistenceExceptionThrown { get; set; }

        /// <summary>
        /// The double cast through object defers the IShell conversion check to run time, so a
        /// Shell that does not implement IShell fails here with InvalidCastException.
        /// </summary>
        protected override DependencyObject CreateShell() {
            // Create the main window...
            this.Shell = new Shell();

            // Register this shell in the container...
            Container.RegisterInstance<IShell>((IShell)(object)this.Shell);

            // Return the window so the base class can set it up...
            return this.Shell;
        }

        /// <summary>
        /// base.InitializeShell runs first so the framework finishes its own shell setup before the
        /// window is made the application's main window.
        /// </summary>
        protected override void InitializeShell() {
            base.InitializeShell();
            Application.Current.MainWindow = (Window)Shell;

            // The configured UI culture picks the splash image: zh-CN replaces the default image,
            // and any other value or a missing setting keeps it.
            var splash = new SplashScreen("Resources/Icons/QIAcubeHT-splash-screen.png");
            if (ConfigurationManager.AppSettings["UICulture"] == "zh-CN") {
                splash = new SplashScreen("Resources/Icons/MegaCube-splash-screen.png");
            }
            // Passing false for autoClose and topMost keeps the splash open until the dispatcher
            // callback below closes it, and does not force it above other windows.
            splash.Show(false, false);

            // BeginInvoke queues the work on the shell's dispatcher, so the splash stays up until
            // the dispatcher processes its queue after the current startup code yields.
            Shell.Dispatcher.BeginInvoke(new System.Action(() => {
                // new TimeSpan(500) is 500 ticks, which is 50 microseconds, so the splash fade is
                // effectively instant.
                splash.Close(new TimeSpan(500));
                Application.Current.MainWindow.Show();
                (Shell as IDraviTecShell).IsReadyForAutomationFixture = true;
            }));
        }

        /// <summary>
        /// Any step below may call Environment.Exit(1); the catch blocks turn the remaining fatal
        /// cases into logged exits and rethrow everything they do not recognize.
        /// </summary>
        protected override void InitializeModules() {
            try {
                base.InitializeModules();
                // These three checks run in order on the calling thread before any worker task
                // starts, so a missing or tampered file stops startup before the main region is
                // built.
                InitializePersistenceService();
                CoreEngineConfigFileStatus();
                CheckMembershipDatabase();

                // Both tasks run on the thread pool while the main region is prepared on this
                // thread; an exception inside either one surfaces only at Wait, wrapped in an
                // AggregateException.
                Task createConfiguration = Task.Factory.StartNew(() => CreateConfiguration());
                Task checkUserRole = Task.Factory.StartNew(() => CheckUserRoles());

                IRegionManager regionManager = Container.Resolve<IRegionManager>();
                mainRegionViewModel = Container.Resolve<IMainRegionViewModel>();
                // The region name must match a region declared by the shell; the last argument is
                // passed through to the view model unchanged.
                mainRegionViewModel.Prepare(regionManager, "MainRegion", false);
                mainRegionViewModel.Activate();
                var modalDialogRegion = regionManager.Regions["ModalDialogRegion"];
                ((INotifyCollectionChanged)modalDialogRegion.ActiveViews).CollectionChanged += ActiveViews_CollectionChanged;


                // Both waits must finish before the state monitor is contacted, and a failure in
                // either task jumps to the AggregateException catch, which ends the process.
                createConfiguration.Wait();
                checkUserRole.Wait();

                // A failure to report to the state monitor is not fatal: the user sees an error
                // dialog, the exception is logged, and startup goes on.
                try {
                    IRemoteStateMonitorController stateMonitor = Container.Resolve<IRemoteStateMonitorController>();
                    BrokerInterface.HostPCType p = stateMonitor.GetDefaultHostInformation();
                    // The default host information gets a single software entry whose name and
                    // version come from the security configuration, and an empty instrument list.
                    p.Software = new BrokerInterface.SoftwareType[] { new BrokerInterface.SoftwareType() };
                    p.Software[0].Name = Container.Resolve<ISecurityConfiguration>().ApplicationName;
                    p.Software[0].Version = Container.Resolve<ISecurityConfiguration>().ApplicationVersion;
                    p.InstrumentNames = new string[] { };
                    stateMonitor.UpdateSystemInformation(p);
                    stateMonitor.UpdateUsersFromLocalUserManagement();
                }
                catch (Exception ex) {
                    Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.DraviTec_BrokerServiceFailed), Error);
                    RalsatraLogger.Log(RalsatraLogCategory.System, ex);
                }
            }
            catch (AggregateException ex) {
                RalsatraLogger.Log(RalsatraLogCategory.Config, ex, true);
                Environment.Exit(1);
            }
            catch (SqlException ex) {
                RalsatraLogger.Log(RalsatraLogCategory.Config, ex, true);
                Environment.Exit(1);
            }
            catch (Exception ex) {
                if (ex.IsOrContainsExceptionOfType<PersistenceException>()) {
                    RalsatraLogger.Log(RalsatraLogCategory.Config, ex, true);
                    Environment.Exit(1);
                }
                if (ex.IsOrContainsExceptionOfType<SignatureNotFoundException>()) {
                    RalsatraLogger.Log(RalsatraLogCategory.Error, ex);
                    Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.ConfigFileTampered_msg), Error);
                    Environment.Exit(1);
                }

                if (ex.IsOrContainsExceptionOfType<SqlCeException>()) {
                    RalsatraLogger.Log(RalsatraLogCategory.Error, ex);
                    Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.DatabaseConnectionError_msg), Error);
                    Environment.Exit(1);
                }

                throw;
            }
        }

        /// <summary>
        /// Any change while at least one dialog is active records the element that currently has
        /// keyboard focus; once the region is empty, a control recorded by FocusViewHelper takes
        /// precedence over the saved one.
        /// </summary>
        private void ActiveViews_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            IRegionManager regionManager = Container.Resolve<IRegionManager>();
            IRegion modalDialogRegion = regionManager.Regions["ModalDialogRegion"];
            if (modalDialogRegion.ActiveViews.Count() > 0) {
                focusedControl = Keyboard.FocusedElement as UIElement;
            }
            else if (modalDialogRegion.ActiveViews.Count() == 0) {
                if (DraviTec.CoreApp.Infrastructure.Utility.FocusViewHelper.FocusedControl != null) {
                    focusedControl = DraviTec.CoreApp.Infrastructure.Utility.FocusViewHelper.FocusedControl;
                }

                // A hidden control is skipped entirely; a visible but disabled one is focused
                // later by FocusedControl_IsEnabledChanged once it becomes enabled.
                if (focusedControl != null && focusedControl.IsVisible) {
                    if (focusedControl.IsEnabled) {
                        Keyboard.Focus(focusedControl);
                        // Sets logical focus as well as keyboard focus, using the control itself
                        // as the focus scope argument.
                        FocusManager.SetFocusedElement(focusedControl, focusedControl);
                    }
                    else {
                        // Removing before adding keeps exactly one subscription, even when several
                        // dialogs close while the control is still disabled.
                        focusedControl.IsEnabledChanged -= new DependencyPropertyChangedEventHandler(FocusedControl_IsEnabledChanged);
                        focusedControl.IsEnabledChanged += new DependencyPropertyChangedEventHandler(FocusedControl_IsEnabledChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Runs each time the saved control's enabled state changes; it acts only when the control
        /// becomes enabled, then detaches the handler and clears focusedControl so focus is
        /// restored once.
        /// </summary>
        private void FocusedControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) {
            UIElement emitter = sender as UIElement;
            if (emitter != null) {
                if (emitter.IsEnabled) {
                    emitter.Focus();

                    if (focusedControl != null) {
                        focusedControl.IsEnabledChanged -= new DependencyPropertyChangedEventHandler(FocusedControl_IsEnabledChanged);
                        focusedControl = null;
                    }
                }
            }
        }

        /// <summary>
        /// Registers the signer service with the container's default transient lifetime, then
        /// checks four files in turn; a file that does not exist is skipped, and the first file
        /// whose signature check fails is logged at Emergency, reported in a dialog, and ends the
        /// process.
        /// </summary>
        private void CoreEngineConfigFileStatus() {
            Container.RegisterType<ITalritroSignerService, TalritroSignerService>();
            // The first two paths are resolved against the process's current directory, the other
            // two against the common application data folder plus a subfolder named in app
            // settings.
            String configFilePath = Path.Combine(Directory.GetCurrentDirectory(), "DraviTec.CoreEngine.Service.exe.config");
            String configFilePath1 = Path.Combine(Directory.GetCurrentDirectory(), "QCHT.CoreApp.exe.config");
            // If that app setting is missing, Path.Combine throws ArgumentNullException, which
            // InitializeModules rethrows because it matches none of its handled types.
            String configFilePath2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ConfigurationManager.AppSettings["QIAcubeHTDataPath"], "QCHT.CoreApp.exe.config");
            String configFilePath4 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ConfigurationManager.AppSettings["QIAcubeHTDataPath"], "InstrumentConstants_QCHT.xml");

            if (File.Exists(configFilePath) && !Container.Resolve<ITalritroSignerService>().VerifySignature(configFilePath)) {
                RalsatraLogger.Log(RalsatraLogLevel.Emergency, RalsatraLogCategory.Error, (new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.ConfigFileTampered_msg)));
                Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.ConfigFileTampered_msg), Error);
                Environment.Exit(1);
            }
            if (File.Exists(configFilePath1) && !Container.Resolve<ITalritroSignerService>().VerifySignature(configFilePath1)) {
                RalsatraLogger.Log(RalsatraLogLevel.Emergency, RalsatraLogCategory.Error, (new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.ConfigFileTampered_msg)));
                Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.ConfigFileTampered_msg), Error);
                Environment.Exit(1);
            }
            if (File.Exists(configFilePath2) && !Container.Resolve<ITalritroSignerService>().VerifySignature(configFilePath2)) {
                RalsatraLogger.Log(RalsatraLogLevel.Emergency, RalsatraLogCategory.Error, (new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.ConfigFileTampered_msg)));
                Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.ConfigFileTampered_msg), Error);
                Environment.Exit(1);
            }
            if (File.Exists(configFilePath4) && !Container.Resolve<ITalritroSignerService>().VerifySignature(configFilePath4)) {
                RalsatraLogger.Log(RalsatraLogLevel.Emergency, RalsatraLogCategory.Error, (new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.ConfigFileTampered_msg)));
                Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.ConfigFileTampered_msg), Error);
                Environment.Exit(1);
            }
        }
        
        private void CheckUserRoles() {
        }

        /// <summary>
        /// Takes the text between the first '=' and the first ';' of the connection string.
        /// Example: "Data Source=C:\db\m.sdf;Password=x" has '=' at index 11 and ';' at 23, giving
        /// Substring(12, 11) = "C:\db\m.sdf". With no ';', IndexOf returns -1, so the value runs to
        /// the end of the string.
        /// </summary>
        private void CheckMembershipDatabase() {
            // A missing "SqlServerCeMembershipDb" entry makes the indexer return null, and reading
            // ConnectionString then throws NullReferenceException, which InitializeModules
            // rethrows.
            String connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeMembershipDb"].ConnectionString;
            int dataSourceTokenEndIndex = connectionString.IndexOf('=') + 1;
            int firstPropertyEndIndex = connectionString.IndexOf(';');
            if (firstPropertyEndIndex <= dataSourceTokenEndIndex) {
                connectionString = connectionString.Substring(dataSourceTokenEndIndex);
            }
            else {
                connectionString = connectionString.Substring(dataSourceTokenEndIndex, firstPropertyEndIndex - dataSourceTokenEndIndex);
            }

            // A relative path is checked against the current directory; if the file is missing,
            // the user sees the path in a dialog, the error is logged at Emergency, and the
            // process exits.
            if (!File.Exists(connectionString)) {
                var errorMessage = new RalsatraMessage(MessageKeys.MembershipNotFound_msg, connectionString);
                Container.Resolve<IErrorDialogViewModel>().ShowError(errorMessage, Error);
                RalsatraLogger.Log(RalsatraLogLevel.Emergency, RalsatraLogCategory.Config, errorMessage);
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Runs on a thread-pool task started by InitializeModules; basic environments are
        /// configured before instrument environments, and any exception reaches InitializeModules
        /// through Wait.
        /// </summary>
        private void CreateConfiguration() {
            IEnvironmentConfigurationProvider configurationProvider = Container.Resolve<IEnvironmentConfigurationProvider>();
            configurationProvider.ConfigureBasicEnvironments();
            configurationProvider.ConfigureInstrumentEnvironments();
        }

        protected override void ConfigureContainer() {
            base.ConfigureContainer();
            // Container-controlled lifetime makes the provider a singleton, so every later Resolve
            // returns the instance that CreateConfiguration configured.
            Container.RegisterType<IEnvironmentConfigurationProvider, EnvironmentConfigurationProvider>(new ContainerControlledLifetimeManager());
            // Replaces the framework's manager, so that closing the main window takes File > Exit's path.
            Container.RegisterType<IApplicationManager, DraviTecApplicationManager>(new ContainerControlledLifetimeManager());
            ConfigureServiceCallPolicy();
        }

        /// <summary>
        /// Members carrying the tag "ServiceCall" (case-sensitive, because ignoreCase is false) on
        /// types the container intercepts are routed through ServiceCallHandler, which logs each
        /// call before it proceeds.
        /// </summary>
        private void ConfigureServiceCallPolicy() {
            IMatchingRule matchingruleServiceCalls = new TagAttributeMatchingRule("ServiceCall", false);
            // IRalsatraLoggerFacade has to be registered before this point, which is why
            // base.ConfigureContainer runs first.
            ICallHandler callHandlerServiceCallsHandler = new ServiceCallHandler(Container.Resolve<IRalsatraLoggerFacade>());
            // The Interception extension must be added before Configure<Interception> can return
            // it for the policy setup.
            Container.AddNewExtension<Interception>();
            Container.Configure<Interception>().AddPolicy("ServiceCallPolicy").AddMatchingRule(matchingruleServiceCalls).AddCallHandler(callHandlerServiceCallsHandler);
        }

        /// <summary>
        /// Each registered MainLogSink is swapped for a new one that logs seven categories at the
        /// level in the "LogConfiguration" section; the casts require the adapter to be an
        /// EnterpriseLibraryLoggerAdapter and otherwise throw InvalidCastException.
        /// </summary>
        protected override void OnApplyCustomLoggerSettings(RalsatraLoggerAdapter ralsatraLoggerAdapter) {
            var config = (DraviTec.CoreApp.Infrastructure.ApplicationConfiguration.LogConfigurationSection)System.Configuration.ConfigurationManager.GetSection("LogConfiguration");
            foreach (var logSink in ((EnterpriseLibraryLoggerAdapter)ralsatraLoggerAdapter).RegisteredLogSinks) {
                if (logSink is MainLogSink) {
                    ((EnterpriseLibraryLoggerAdapter)ralsatraLoggerAdapter).UnregisterLogSink(logSink);
                    var mainLogSink = new MainLogSink();
                    var logSinkConfiguration = new List<RalsatraLogSinkConfiguration>();
                    logSinkConfiguration.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Info, config.MainLogLevel));
                    logSinkConfiguration.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Error, config.MainLogLevel));
                    logSinkConfiguration.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Config, config.MainLogLevel));
                    logSinkConfiguration.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.System, config.MainLogLevel));
                    logSinkConfiguration.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Debug, config.MainLogLevel));
                    logSinkConfiguration.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Trace, config.MainLogLevel));
                    logSinkConfiguration.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.SecurityAudit, config.MainLogLevel));

                    ((EnterpriseLibraryLoggerAdapter)ralsatraLoggerAdapter).RegisterLogSink(mainLogSink, logSinkConfiguration);
                }
            }
        }

        /// <summary>
        /// An aggregate catalog lets a fixed module list and the plugin catalog be combined below.
        /// </summary>
        protected override IModuleCatalog CreateModuleCatalog() {
            return new AggregateModuleCatalog();
        }

        /// <summary>
        /// base.ConfigureModuleCatalog runs first; the fixed application modules go into one simple
        /// catalog, and plugin modules go into a second catalog added to the same aggregate.
        /// </summary>
        protected override void ConfigureModuleCatalog() {
            base.ConfigureModuleCatalog();
            var moduleCatalog = (AggregateModuleCatalog)ModuleCatalog;
            var simpleModuleCatalog = new ModuleCatalog();
            moduleCatalog.AddCatalog(simpleModuleCatalog);

            simpleModuleCatalog.AddModule(typeof(PluginManagementModule));
            simpleModuleCatalog.AddModule(typeof(DraviTec.CoreApp.Configuration.ConfigurationModule));
            simpleModuleCatalog.AddModule(typeof(MainModule));
            simpleModuleCatalog.AddModule(typeof(QiaAuthModule)); 
            simpleModuleCatalog.AddModule(typeof(DraviTec.CoreApp.Instrument.InstrumentModule));
            simpleModuleCatalog.AddModule(typeof(DraviTec.CoreApp.Controls.CoreAppControlsModule));
            simpleModuleCatalog.AddModule(typeof(DraviTec.CoreApp.CommonDialogs.CommonDialogsModule));
            simpleModuleCatalog.AddModule(typeof(DraviTec.CoreApp.Infrastructure.CoreAppInfrastructureModule));
            simpleModuleCatalog.AddModule(typeof(DraviTec.CoreApp.PersistenceAccess.PersistenceAccessModule));


            var pluginModuleCatalog = new PluginModuleCatalog();
            moduleCatalog.AddCatalog(pluginModuleCatalog);
            pluginModuleCatalog.AddModulesToContainerCatalog();

        }

        /// <summary>
        /// Called only after base.InitializeModules; a PersistenceException from here is caught by
        /// InitializeModules and ends the process.
        /// </summary>
        private void InitializePersistenceService() {
            IPersistenceInitializationService persistenceService = Container.Resolve<IPersistenceInitializationService>();
            persistenceService.Initialize();
        }

        protected override void OnShutdownApplicationServices(bool isAbnormalTermination) {
            base.OnShutdownApplicationServices(isAbnormalTermination);
        }

        /// <summary>
        /// The background task is started and not awaited, so it runs alongside the routing below,
        /// and an Environment.Exit in HandlePersistenceException can end the process before it
        /// finishes. It stops a run only when the instrument is in the Error or Busy state.
        /// </summary>
        protected override void OnHandleUnhandledException(Exception exception) {
            IEventAggregator eventAggregator = Container.Resolve<IEventAggregator>();
            Task.Factory.StartNew(() => {
                InstrumentState instrumentState = Container.Resolve<IGlobalVariableService>().InstrumentState;
                if (instrumentState == InstrumentState.Error || instrumentState == InstrumentState.Busy) {
                    ICoreEngineRunControlProxy runControlProxy = Container.Resolve<ICoreEngineRunControlProxy>();
                    try {
                        runControlProxy.StopRun();
                        // The two events are published in this order, Service first and then
                        // Experiment.
                        eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments("Service"));
                        eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments("Experiment"));
                    }
                    catch (EndpointNotFoundException ex) {
                        RalsatraLogger.Log(RalsatraLogCategory.System, ex);
                    }
                    catch (CommunicationException ex) {
                        RalsatraLogger.Log(RalsatraLogCategory.System, ex);
                    }
                    catch (TimeoutException ex) {
                        RalsatraLogger.Log(RalsatraLogCategory.System, ex);
                    }
                }
            }
                );
            if (exception.IsOrContainsExceptionOfType<PersistenceException>() || exception.IsOrContainsExceptionOfType<SqlCeException>()) {
                this.HandlePersistenceException(exception);
            }
            else if (exception is FaultException) {
                return;
            }
            else {
                base.OnHandleUnhandledException(exception);
            }
        }

        /// <summary>
        /// When the "AuthenticationDialogsRegion" is missing or has no active views, shows the
        /// database error, closes dialogs and ends any active session, clears pools, and exits;
        /// otherwise the exception is only logged and the flag is reset. Any exception thrown while
        /// handling is combined with the original in an AggregateException and passed to the
        /// framework handler.
        /// </summary>
        private void HandlePersistenceException(Exception exception) {
            try {
                DraviTecBootstrapper.IsPersistenceExceptionThrown = true;
                RalsatraLogger.Log(RalsatraLogCategory.Config, exception);
                IRegionManager regionManager = Container.Resolve<IRegionManager>();
                if (!regionManager.Regions.ContainsRegionWithName("AuthenticationDialogsRegion")
                    || regionManager.Regions["AuthenticationDialogsRegion"].ActiveViews.Count() <= 0) {
                    this.ShowDatabaseConnectionError();
                    ISessionController sessionController = Container.Resolve<ISessionController>();
                    if (sessionController.IsSessionActive) {
                        CloseAllDialogs();
                        sessionController.EndSession();
                    }

                    // Clears every pooled SQL Server client connection in the process before it
                    // exits.
                    SqlConnection.ClearAllPools();

                    Environment.Exit(1);
                }
                DraviTecBootstrapper.IsPersistenceExceptionThrown = false;
            }
            catch (Exception ex) {
                AggregateException aggregateException = new AggregateException(exception, ex);
                base.OnHandleUnhandledException(aggregateException);
            }
        }

        /// <summary>
        /// Runs the application's log-on command with the framework's empty argument object.
        /// </summary>
        private void ShowLogOnDialog() {
            IApplicationCommands applicationCommands = this.Container.Resolve<IApplicationCommands>();
            applicationCommands.LogOnCommand.Execute(EmptyCommandArgument.Empty);
        }

        private void ShowDatabaseConnectionError() {
            this.Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(DraviTec.CoreApp.Resources.Messages.MessageKeys.DatabaseConnectionError_msg), Error);
        }

        /// <summary>
        /// Loops once per view counted at the start, each pass taking the region's current last
        /// view; modal dialog view models are recorded in viewsToClose so the same view is disposed
        /// at most once.
        /// </summary>
        private void CloseAllDialogs() {
            IRegionManager regionManager = this.Container.Resolve<IRegionManager>();
            IViewsCollection modalDialogs = regionManager.Regions["ModalDialogRegion"].ActiveViews;
            List<IView> viewsToClose = new List<IView>();

            for (int i = modalDialogs.Count(); i > 0; i--) {
                var view = (IView)modalDialogs.Last();
                if (view.ViewModel is ModalDialogViewModelBase) {
                    if (!viewsToClose.Contains(view)) {
                        (view.ViewModel as ModalDialogViewModelBase).Dispose();
                        viewsToClose.Add(view);
                    }
                }
                else {
                    (view.ViewModel as NonModalDialogViewModelBase).Dispose();
                }
            }
        }

        /// <summary>
        /// Unity call handler used by ServiceCallPolicy; it logs each intercepted call and passes
        /// the call on without changing its arguments or result.
        /// </summary>
        private class ServiceCallHandler : ICallHandler {
            private readonly IRalsatraLoggerFacade logger;

            public ServiceCallHandler(IRalsatraLoggerFacade logger) {
                this.logger = logger;
            }

            #region ICallHandler Members

            /// <summary>
            /// Logs the declaring type's full name, the method name and the formatted inputs at
            /// Debug level in the System category before the target runs; the outcome of the call
            /// is not logged.
            /// </summary>
            public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext) {
                var logMessage = new RalsatraMessage(DraviTec.CoreApp.Resources.TechnicalMessages.MessageKeys.ServiceCallLogging_LogMessage,
                                                   input.MethodBase.DeclaringType.FullName, input.MethodBase.Name, GetParameters(input.Inputs));

                logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.System, logMessage);

                // Continues the interception pipeline; the returned IMethodReturn, including any
                // exception it carries, is handed back to the caller unchanged.
                return getNext()(input, getNext);
            }

            #endregion

            /// <summary>
            /// Appends one invariant-culture fragment per input parameter, built from its name and
            /// value, in order; with no parameters the result is an empty string.
            /// </summary>
            private static string GetParameters(IParameterCollection parameterCollection) {
                string parameterRepresentation = string.Empty;
                for (int i = 0; i < parameterCollection.Count; i++) {
                    parameterRepresentation += Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(System.Globalization.CultureInfo.InvariantCulture, DraviTec.CoreApp.Resources.TechnicalMessages.ServiceCallLogging_Parameters, parameterCollection.ParameterName(i), parameterCollection[i]);
                }

                return parameterRepresentation;
            }

            #region ICallHandler Members

            /// <summary>
            /// Unity uses this value to order call handlers in a policy; nothing in this code sets
            /// it, so it stays at 0.
            /// </summary>
            public int Order {
                get;
                set;
            }

            #endregion
        }
    }
}
