using System;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Logging;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.UnityExtensions;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.Unity;
using Unity;
using Unity.Lifetime;
using CommonServiceLocator;

using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Logging;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Controllers;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Settings;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using Ralsatra.ApplicationFramework.Presentation.Services.ObjectNameValidation;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Security;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.UserManagement;
using Ralsatra.ApplicationFramework.Presentation.Regions;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// Handles application lifetime.
    /// It is important to understand the boostrapper process in order to implement it correctly.
    /// In short:
    ///   1. Host Container is set up and configured in (Run(bool runWithDefaultConfiguration)).
    ///   2. Modularity services are initialized in and then the Shell is instantiated there (CreateShell()).
    ///      There should be no direct references to UI elements here.
    ///   3. Modules are discovered and instantiated. This is done through an IModuleEnumerator and IModuleManager.(InitializeModules())
    ///      The default IModuleManager and ModuleEnumerator are good for development and applications that won't be distributed in a partially trusted
    ///      environment.
    ///   4. Initialize the Shell. (InitializeShell() is done after the modules are loaded).
    /// For more information, see <see href="http://compositewpf.codeplex.com/wikipage?title=Commanding&amp;referringTitle=Documentation">Bootstrapper in Composite Application Guidance documentation</see>
    /// </summary>
    public abstract class RalsatraBootstrapper : UnityBootstrapper, IDisposable, IRalsatraBootstrapper
    {
        private const string DefaultLogFileNamePrefix = "Ralsatra";

        // If the configuration file is missing (or does not contain) these values,
        // these default values are used instead.
        private const int DefaultMaxLogFileSizeInMB = 10;
        private const int DefaultMaxNoOfLogFiles = 10;

        private const bool DefaultRsmEnabled = false;

        /// <summary>
        /// This address is used when RsmBrokerAddress is missing or empty.
        /// </summary>
        private const string DefaultRsmBrokerAddress = "http://127.0.0.1:8100";

        private const string DefaultRsmUserDbIdPrefix = "Ralsatra User Database";

        /// <summary>
        /// The logger is created in the constructor, before the container exists, so exception
        /// handling and WPF tracing can log from the start. The same instance is later handed to
        /// Prism and registered in the container.
        /// </summary>
        private readonly RalsatraLoggerAdapter logger;

        /// <summary>
        /// property to mark already initialized code instance in current process space 
        /// </summary>
        private bool initializedPropertyMetadataForFrameworkElement = false;

        /// <summary>
        /// Gets a value indicating whether exception box is already shown.
        /// </summary>
        /// <value>
        ///     <c>true</c> if exception box is already shown; otherwise, <c>false</c>.
        /// </value>
        private bool exceptionBoxIsAlreadyShown;

        /// <summary>
        /// The application object this bootstrapper is presenting.
        /// </summary>
        private Application application;

        /// <summary>
        /// Gets the RALSATRA logger. This instance is used to log messages
        /// and register for log filter configuration.
        /// </summary>       
        protected IRalsatraLoggerFacade RalsatraLogger
        {
            get
            {
                return logger;
            }
        }

        /// <summary>
        /// RalsatraBootstrapper constructor
        /// <para><b>Note:</b> Overriding classes should not call this constructor (i.e. base()), but the ..(bool) constructor instead.</para>
        /// </summary>
        /// <param name="app">The application.</param>
        /// <exception cref="ArgumentNullException"><paramref name="app"/> is <see langword="null"/>.</exception>
        [SuppressMessage("Microsoft.Usage", "CA2214", Justification = "XY: In this case, the call to the virtual method OnApplyCustomLoggerSettings is required to receive custom log settings from more specific classes. A remark on the method clarifies the intend.")]
        protected RalsatraBootstrapper(Application app)
        {
            // The argument is checked before any global setting, culture or trace source is
            // changed, so a null argument leaves process state untouched.
            if (app == null)
            {
                throw new ArgumentNullException("app");
            }

            // InitializeGlobalSettings has to come first, because InitializeCulture reads
            // GlobalApplicationSettings.UserInterfaceCultureInfo, which is set there.
            InitializeGlobalSettings();
            logger = new RalsatraLoggerAdapter();
            InitializeCulture();
            // The trace listener wraps the logger, so this call has to follow the logger's
            // creation.
            InitializeWpfTrace();
            // OnApplyCustomLoggerSettings is virtual and called from this constructor, so an
            // override runs before the derived constructor body; it can use field initializers but
            // not fields that the derived constructor assigns.
            OnApplyCustomLoggerSettings(logger);

            application = app;
            application.DispatcherUnhandledException += Application_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            // The subscriptions come last, so an exception from the setup steps above leaves the
            // constructor before any handler is attached.
            application.Exit += Application_Exit;
        }

        #region LOG FILTER CONFIGURATION

        /// <summary>
        /// Applies custom logger settings.
        /// <para><b>Note:</b> For overriding the logger settings, you have to call the base method in the end of the overriding method
        /// to avoid overriding global settings.</para>
        /// </summary>
        /// <param name="ralsatraLoggerAdapter">The ralsatra logger adapter.</param>
        protected virtual void OnApplyCustomLoggerSettings(RalsatraLoggerAdapter ralsatraLoggerAdapter)
        {
        }

        #endregion

        #region Application Event Handlers

        /// <summary>
        /// Application_s the dispatcher unhandled exception.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Threading.DispatcherUnhandledExceptionEventArgs"/> instance containing the event data.</param>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // See http://msdn.microsoft.com/de-de/library/system.windows.threading.dispatcher.unhandledexception(v=vs.110).aspx
            e.Handled = true;
            // Handled is set so that WPF does not end the application by itself. Whether the
            // application ends is left to OnHandleUnhandledException, whose default closes the
            // process.
            OnHandleUnhandledException(e.Exception);
        }

        /// <summary>
        /// Occurs when an exception is thrown by an application but not handled.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="unhandledExceptionEventArgs">The <see cref="System.UnhandledExceptionEventArgs"/> instance containing the event data.</param>
        /// <remarks>
        /// For more information, see <see href="http://msdn.microsoft.com/en-us/library/system.appdomain.unhandledexception.aspx">AppDomain.UnhandledException</see>
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Must catch all exceptions here.")]
        private void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            var exception = unhandledExceptionEventArgs.ExceptionObject as Exception;
            if (exception != null)
            {
                if (unhandledExceptionEventArgs.IsTerminating)
                {
                    DisplayUnhandledException(exception);
                }
                else
                {
                    RalsatraLogger.Log(RalsatraLogCategory.Exception, exception);
                }
            }
        }

        /// <summary>
        /// Occurs when System.Threading.Tasks.TaskScheduler.UnobservedTaskException
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Threading.Tasks.UnobservedTaskExceptionEventArgs"/> instance containing the event data.</param>
        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // mark observed
            e.SetObserved(); // hide it 4 GC to remove.
            // This event is raised on the finalizer thread, while the default handling shows a
            // dialog. BeginInvoke moves the handling onto the application's UI thread. SetObserved
            // above keeps the runtime from escalating the exception under a throw-on-unobserved
            // policy. e.Exception is the task's AggregateException.
            application.Dispatcher.BeginInvoke(new Action(() => OnHandleUnhandledException(e.Exception)));
        }

        /// <summary>
        /// Force to shutdown application, according to exception severity
        /// Optional override method - default: Wrap exception into an exception message and show this message in a shell MessageBox.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <exception cref="ArgumentNullException"><paramref name="exception"/> is <see langword="null"/>.</exception>
        protected virtual void OnHandleUnhandledException(Exception exception)
        {
            DisplayUnhandledException(exception);
        }

        /// <summary>
        /// Handles exit of the application.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.ExitEventArgs"/> instance containing the event data.</param>
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // A normal exit shuts services down with isAbnormalTermination false.
            ShutdownApplicationServices(false);
        }

        /// <summary>
        /// Shutdown application services
        /// </summary>
        /// <param name="isAbnormalTermination">if set to <c>true</c> application is about to terminate because of an unhandled exception.</param>
        private void ShutdownApplicationServices(bool isAbnormalTermination)
        {
            // The override hook runs before the logger is shut down, so overrides can still write
            // log entries.
            OnShutdownApplicationServices(isAbnormalTermination);

            ((EnterpriseLibraryLoggerAdapter)logger).Shutdown();
        }

        /// <summary>
        /// on before shutdown application services
        /// </summary>
        /// <param name="isAbnormalTermination">if set to <c>true</c> application is about to terminate because of an unhandled exception.</param>
        protected virtual void OnShutdownApplicationServices(bool isAbnormalTermination)
        {
        }

        /// <summary>
        /// Displays the unhandled exception.
        /// </summary>
        /// <param name="e">The e.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Must catch all exceptions here.")]
        private void DisplayUnhandledException(Exception e)
        {
            // log exception details
            logger.Log(RalsatraLogCategory.Exception, e, ExceptionOutputModes.All);

            // To ensure no competing error box will popup, resolve ok
            var dialog = Container.Resolve<IErrorDialogViewModel>();

            // A failure to show the dialog is only logged, so that termination below still
            // happens.
            try
            {
                dialog.ShowError(new RalsatraMessage(Labels.MessageKeys.RalsatraBootstrapper_DisplayUnhandledExceptionDialogBody_lbl), Labels.RalsatraBootstrapper_DisplayUnhandledExceptionDialogHeader_lbl);
            }
            catch (Exception ex)
            {
                logger.Log(RalsatraLogCategory.Exception, ex, ExceptionOutputModes.All);
            }

            // This line runs even if the error dialog throws, so the process always terminates
            // after an unhandled exception is displayed.
            TerminateAbnormal();
        }

        /// <summary>
        /// Terminates the application.
        /// </summary>   
        public void TerminateAbnormal()
        {
            ShutdownApplicationServices(true);
            // Services are shut down explicitly, with isAbnormalTermination true, before the
            // process ends with exit code 1. The exit code tells the caller that the run failed.
            Environment.Exit(1);
        }

        #endregion

        /// <summary>
        /// Creates the logger used by the framework.
        /// </summary>
        /// <returns>the logger</returns>
        protected override ILoggerFacade CreateLogger()
        {
            // This returns the adapter made in the constructor, so Prism's messages and the
            // framework's own go to one logger.
            return logger;
        }

        /// <summary>
        /// Create an instance of the RALSATRA Composite WPF Trace Listener and
        /// plugs it into the WPF Tracing facility.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "Not a security risk, required to provide functionality.")]
        private void InitializeWpfTrace()
        {
            // setup trace listener for WPF trace sources
            var wpfTraceListener = new RalsatraPresentationTraceListener(logger);

            // Creates WPF tracing sources.
            PresentationTraceSources.Refresh();

            // Set logging level on FreezableSource
            PresentationTraceSources.FreezableSource.Switch.Level = SourceLevels.Error;
            // Levels and the listener are set after Refresh, so values re-read from the
            // configuration file do not override them. Only the binding source gets the listener;
            // freezable errors have a level limit but are not routed to the logger.
            PresentationTraceSources.DataBindingSource.Listeners.Add(wpfTraceListener);

            // Warning passes warnings, errors and critical events to the logger, and drops
            // information and verbose binding traces.
            PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Warning;
        }

        /// <summary>
        /// <para>Read all settings from <b>application general settings</b> and set them in <b>GlobalApplicationSettings</b>.</para>
        /// <para>If these settings are provided by the config file of the project, they are used.</para>       
        /// <para><b>Read settings</b></para>
        /// <para><b>Default settings. Used if no settings are provided:</b>
        /// <list type="number">
        /// <item><description>LogDirectorPath: Current directory, where the assembly is running in.</description></item>
        /// <item><description>LogFileNamePrefix: The default log file name prefix</description></item>
        /// <item><description>MaximumLogFileSizeMB: 10 MB</description></item>
        /// </list></para>
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">
        /// The value of an element cannot be null or empty.
        /// </exception>
        private void InitializeGlobalSettings()
        {
            // 1. Check for configured log directory configuration setting
            var logDirectoryPath = ConfigurationManager.AppSettings["LogDirectoryPath"];

            // 1.1 In case we have no entry in the config file, we log to the directory, where the executing assembly located.
            if (string.IsNullOrEmpty(logDirectoryPath))
            {
                // GetExecutingAssembly returns the assembly holding this class, which is not
                // necessarily the application's executable.
                logDirectoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            else
            {
                if (!Path.IsPathRooted(logDirectoryPath))
                {
                    // A relative setting is resolved against the directory of this framework
                    // assembly, not the working directory. For example, "Logs" becomes "<assembly
                    // directory>\Logs".
                    logDirectoryPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), logDirectoryPath);
                }
            }

            GlobalApplicationSettings.LogDirectoryPath = logDirectoryPath;

            // 2. Check for log file name configuration setting
            var logFileNamePrefix = ConfigurationManager.AppSettings["LogFileNamePrefix"];

            // 2.1 Confiuguration does not contain LogFileNameSettings or its Prefix property is null or empty
            if (string.IsNullOrEmpty(logFileNamePrefix) || Ralsatra.ApplicationFramework.Presentation.Dialogs.Files.FileHandlingRegex.InvalidFileNameCharactersRegex.IsMatch(logFileNamePrefix))
            {
                // The prefix is replaced as a whole when it is empty or when the invalid-file-name
                // regex matches any character in it; it is not cleaned character by character.
                logFileNamePrefix = DefaultLogFileNamePrefix;
            }

            GlobalApplicationSettings.LogFileNamePrefix = logFileNamePrefix;

            // 3. Get MaxLogFileSizeMB
            var maxLogFileSizeInMB = ConfigurationManager.AppSettings["MaxLogFileSizeInMB"];

            if (!string.IsNullOrEmpty(maxLogFileSizeInMB))
            {
                try
                {
                    // Parsing uses the invariant culture. "20" gives 20. "12.5" throws
                    // FormatException and "3000000000" throws OverflowException, and both fall
                    // back to 10. Zero and negative values are stored as given.
                    GlobalApplicationSettings.MaxLogFileSizeInMB = Convert.ToInt32(maxLogFileSizeInMB, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    GlobalApplicationSettings.MaxLogFileSizeInMB = DefaultMaxLogFileSizeInMB;
                }
                catch (OverflowException)
                {
                    GlobalApplicationSettings.MaxLogFileSizeInMB = DefaultMaxLogFileSizeInMB;
                }
            }
            else
            {
                GlobalApplicationSettings.MaxLogFileSizeInMB = DefaultMaxLogFileSizeInMB;
            }

            // 4. Get MaxNoOfLogFiles
            var maxNoOfLogFiles = ConfigurationManager.AppSettings["MaxNoOfLogFiles"];

            if (!string.IsNullOrEmpty(maxNoOfLogFiles))
            {
                try
                {
                    // The rules match the file size: "5" gives 5, a non-integer or out-of-range
                    // value gives 10, and zero or negative values pass through.
                    GlobalApplicationSettings.MaxNoOfLogFiles = Convert.ToInt32(maxNoOfLogFiles, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    GlobalApplicationSettings.MaxNoOfLogFiles = DefaultMaxNoOfLogFiles;
                }
                catch (OverflowException)
                {
                    GlobalApplicationSettings.MaxNoOfLogFiles = DefaultMaxNoOfLogFiles;
                }
            }
            else
            {
                GlobalApplicationSettings.MaxNoOfLogFiles = DefaultMaxNoOfLogFiles;
            }

            // 5. Get Culture
            string uiCulture = ConfigurationManager.AppSettings["UICulture"];

            if (string.IsNullOrEmpty(uiCulture))
            {
                GlobalApplicationSettings.UserInterfaceCultureInfo = Thread.CurrentThread.CurrentUICulture;
            }
            else
            {
                try
                {
                    // An unknown culture name throws CultureNotFoundException, a subclass of
                    // ArgumentException, so it is caught below and the thread's current UI culture
                    // is kept. "de-DE" gives German.
                    GlobalApplicationSettings.UserInterfaceCultureInfo = new CultureInfo(uiCulture);
                }
                catch (ArgumentException)
                {
                    GlobalApplicationSettings.UserInterfaceCultureInfo = Thread.CurrentThread.CurrentUICulture;
                }
            }

            // 6. Get remote state monitor settings
            bool rsmEnabled;

            // TryParse accepts only "true" or "false", in any letter case. A missing key or any
            // other text, such as "1" or "yes", leaves remote state monitoring off.
            if (!bool.TryParse(ConfigurationManager.AppSettings["RsmEnabled"], out rsmEnabled))
            {
                rsmEnabled = DefaultRsmEnabled;
            }

            GlobalApplicationSettings.RsmEnabled = rsmEnabled;

            string rsmBrokerAddress = ConfigurationManager.AppSettings["RsmBrokerAddress"];

            // The address is taken as written; its form is not checked here.
            if (string.IsNullOrEmpty(rsmBrokerAddress))
            {
                rsmBrokerAddress = DefaultRsmBrokerAddress;
            }

            GlobalApplicationSettings.RsmBrokerAddress = rsmBrokerAddress;

            string rsmUserDbIdPrefix = ConfigurationManager.AppSettings["RsmUserDbIdPrefix"];

            if (string.IsNullOrEmpty(rsmUserDbIdPrefix))
            {
                rsmUserDbIdPrefix = DefaultRsmUserDbIdPrefix;
            }

            GlobalApplicationSettings.RsmUserDbIdPrefix = rsmUserDbIdPrefix;
        }

        /// <summary>
        /// Initializes the culture.
        /// </summary>               
        private void InitializeCulture()
        {
            // Both the UI culture and the formatting culture follow the configured UI culture, so
            // number and date formats match the display language.
            Thread.CurrentThread.CurrentUICulture = GlobalApplicationSettings.UserInterfaceCultureInfo;
            Thread.CurrentThread.CurrentCulture = GlobalApplicationSettings.UserInterfaceCultureInfo;

            // OverrideMetadata throws when called a second time for the same type, so the flag
            // lets it run at most once per instance.
            if (!this.initializedPropertyMetadataForFrameworkElement)
            {
                // Without this override, WPF elements format bound numbers and dates as en-US
                // whatever the thread culture is. The metadata makes the culture set just above
                // the default Language of every FrameworkElement.
                FrameworkElement.LanguageProperty.OverrideMetadata(
                  typeof(FrameworkElement),
                  new FrameworkPropertyMetadata(
                    XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));

                this.initializedPropertyMetadataForFrameworkElement = true;
            }
        }

        /// <summary>
        /// Registeres the core services of the application framework.
        /// </summary>
        protected override void ConfigureContainer()
        {
            // register root persistence exception
            Container.RegisterInstance("RootPersistenceException", typeof(PersistenceException), new ContainerControlledLifetimeManager());

            // register logger instance
            Container.RegisterInstance<IRalsatraLoggerFacade>(logger);

            // initialize an application manager to start and stop, open and close application related actions,
            // such as startup and shutdown, login and logoff, ...
            Container.RegisterType<IApplicationManager, ApplicationManager>(new ContainerControlledLifetimeManager());

            // initialize the wait cursor endpoint, the wait cursor is a global accessable endpoint,
            // any module can attach itself to the end point
            Container.RegisterType<IWaitCursorEndpoint, WaitCursorEndpoint>(new ContainerControlledLifetimeManager());

            // register TaskScheduler provider
            Container.RegisterType<ITaskSchedulerProvider, TaskSchedulerProvider>(new ContainerControlledLifetimeManager());

            // register XML signature service
            Container.RegisterType<IXmlSignatureService, XmlSignatureService>(new ContainerControlledLifetimeManager());

            // register TALRITRO signer service
            Container.RegisterType<ITalritroSignerService, TalritroSignerService>(new ContainerControlledLifetimeManager());

            // Register service user authentication service
            Container.RegisterType<IServiceUserAuthenticationService, ServiceUserAuthenticationService>(new ContainerControlledLifetimeManager());

            // register the current dispatcher
            Container.RegisterInstance<IDispatcher>(new RalsatraCurrentDispatcher(Dispatcher.CurrentDispatcher));

            // register the component dispatcher
            Container.RegisterInstance<IComponentDispatcher>(new ComponentDispatcherWrapper());

            // register DateTime wrapper
            Container.RegisterInstance<IDateTime>(new DateTimeWrapper());

            // register environment registry
            Container.RegisterType<IEnvironmentRegistry, EnvironmentRegistry>(new ContainerControlledLifetimeManager());

            // register the ViewModelAsyncOperationExecutor
            // This object can execute a long running operation asynchronously that automatically informs
            //  the ui of the operation processing. Both the ui adapter and the operation habe to be IBusy.
            Container.RegisterType<ILongRunningOperationExecutor, ViewModelAsyncOperationExecutor>();

            // register enterprise library, otherwise unity won't inject any resolved instance of the enterprise library into the target.
            Container.AddNewExtension<EnterpriseLibraryCoreExtension>();

            // This lets services resolve the bootstrapper, for example to call TerminateAbnormal.
            Container.RegisterInstance<IRalsatraBootstrapper>(this);

            // Register the ApplicationCommands object.
            Container.RegisterType<IApplicationCommands, ApplicationCommands>(new ContainerControlledLifetimeManager());

            // register the object name validation service.
            Container.RegisterType<IObjectNameValidationService, ObjectNameValidationService>(new ContainerControlledLifetimeManager());
            
            // register the rsm controller
            Container.RegisterType<IRemoteStateMonitorController, RemoteStateMonitorController>(new ContainerControlledLifetimeManager());

            // base.ConfigureContainer is called last, so the framework registrations above already
            // exist when the Composite defaults and module dependencies are registered.
            RegisterDefaultDialogs();

            // register modules and modules dependencies
            base.ConfigureContainer();
        }

        /// <summary>
        /// Registeres the default dialog view models and views.
        /// </summary>
        protected virtual void RegisterDefaultDialogs()
        {
            // register default dialog view and dialog view model registration
            Container.RegisterType<IConfirmationDialogViewModel, BasicModalDialogViewModel>();
            // DisplayUnhandledException resolves this mapping. An override of
            // RegisterDefaultDialogs that skips the base leaves unhandled exceptions with no
            // dialog to resolve. These registrations carry no lifetime manager, so each Resolve
            // creates a new dialog instance.
            Container.RegisterType<IErrorDialogViewModel, BasicModalDialogViewModel>();
            Container.RegisterType<IInformationDialogViewModel, BasicModalDialogViewModel>();
            Container.RegisterType<IConfirmationDialogViewModel, BasicModalDialogViewModel>();

            Container.RegisterType<IBasicModalDialogView, BasicModalDialogView>();
            Container.InjectAssociatedViewType<BasicModalDialogViewModel, BasicModalDialogView>();

            Container.RegisterType<INonModalErrorDialogViewModel, BasicNonModalDialogViewModel>();
            Container.RegisterType<IBasicNonModalDialogView, BasicNonModalDialogView>();
            Container.InjectAssociatedViewType<BasicNonModalDialogViewModel, BasicNonModalDialogView>();

            Container.RegisterType<ILockedSessionDialogViewModel, LockedSessionDialogViewModel>();
            Container.RegisterType<ILockedSessionDialogView, LockedSessionDialogView>();
            Container.InjectAssociatedViewType<LockedSessionDialogViewModel, LockedSessionDialogView>();

            // register dialog for displaying a progress bar and the percentage of progress
            Container.RegisterType<IProgressDialogView, ProgressDialogView>();
            Container.RegisterType<IProgressDialogViewModel, ProgressDialogViewModel>();
            Container.InjectAssociatedViewType<ProgressDialogViewModel, ProgressDialogView>();

            // register dialog for displaying a busy indicator and a busy message
            Container.RegisterType<IBusyDialogView, BusyDialogView>();
            Container.RegisterType<IBusyDialogViewModel, BusyDialogViewModel>();
            Container.InjectAssociatedViewType<BusyDialogViewModel, BusyDialogView>();

            // register dialog for displaying an authentication dialog (username, password and submit)
            Container.RegisterType<IAuthenticationDialogView, AuthenticationDialogView>();
            Container.RegisterType<IAuthenticationDialogViewModel, AuthenticationDialogViewModel>();
            Container.InjectAssociatedViewType<AuthenticationDialogViewModel, AuthenticationDialogView>();

            // register dialog for displaying an authentication dialog for the service user(username, password and submit)
            Container.RegisterType<IServiceUserAuthenticationDialogView, ServiceUserAuthenticationDialogView>();
            Container.RegisterType<IServiceUserAuthenticationDialogViewModel, ServiceUserAuthenticationDialogViewModel>();
            Container.InjectAssociatedViewType<ServiceUserAuthenticationDialogViewModel, ServiceUserAuthenticationDialogView>();

            // register dialog for displaying an authentication dialog for unlocking an certain scope object (system service in Classic, Launchpad entities ...)
            Container.RegisterType<IUnlockSessionDialogViewModel, UnlockSessionDialogViewModel>();
            Container.InjectAssociatedViewType<UnlockSessionDialogViewModel, UnlockSessionDialogView>();

            // register dialog for displaying an authentication dialog for manual sign in (workstation name and submit)
            Container.RegisterType<INewSessionDialogViewModel, NewSessionDialogViewModel>();
            Container.InjectAssociatedViewType<NewSessionDialogViewModel, NewSessionDialogView>();

            // register dialog for displaying an change password dialog for manual change of password
            Container.RegisterType<IChangePasswordViewModel, ChangePasswordViewModel>();
            Container.RegisterType<IChangePasswordView, ChangePasswordView>();
            Container.InjectAssociatedViewType<ChangePasswordViewModel, ChangePasswordView>();

            // register dialog for default environment change
            Container.RegisterType<IDefaultEnvironmentPreviewView, DefaultEnvironmentPreviewView>();
            Container.RegisterType<IDefaultEnvironmentPreviewViewModel, DefaultEnvironmentPreviewViewModel>();
            Container.InjectAssociatedViewType<DefaultEnvironmentPreviewViewModel, DefaultEnvironmentPreviewView>();

            // register dialog for opening a specific file.
            Container.RegisterType<IOpenFileDialogViewModel, OpenFileDialogViewModel>();
            Container.RegisterType<IOpenFileDialogView, OpenFileDialogView>();
            Container.InjectAssociatedViewType<OpenFileDialogViewModel, OpenFileDialogView>();

            // register dialog for saving a specific file.
            Container.RegisterType<ISaveFileDialogViewModel, SaveFileDialogViewModel>();
            Container.RegisterType<ISaveFileDialogView, SaveFileDialogView>();
            Container.InjectAssociatedViewType<SaveFileDialogViewModel, SaveFileDialogView>();

            // register dialog for creating a new folder
            Container.RegisterType<ICreateNewFolderDialogViewModel, CreateNewFolderDialogViewModel>();
            Container.RegisterType<ICreateNewFolderDialogView, CreateNewFolderDialogView>();
            Container.InjectAssociatedViewType<CreateNewFolderDialogViewModel, CreateNewFolderDialogView>();

            // register dialog for unsaved data
            Container.RegisterType<IUnsavedDataViewModel, UnsavedDataViewModel>();
            Container.RegisterType<IUnsavedDataView, UnsavedDataView>();
            Container.InjectAssociatedViewType<UnsavedDataViewModel, UnsavedDataView>();

            // register dialog for edit user
            Container.RegisterType<IEditUserViewModel, EditUserViewModel>();
            Container.RegisterType<IEditUserView, EditUserView>();
            Container.InjectAssociatedViewType<EditUserViewModel, EditUserView>();

            // register dialog for user management
            Container.RegisterType<IUserManagementViewModel, UserManagementViewModel>();
            Container.RegisterType<IUserManagementView, UserManagementView>();
            Container.InjectAssociatedViewType<UserManagementViewModel, UserManagementView>();

            // register dialog for deactivated user info
            Container.RegisterType<IDeactivatedUserDialogViewModel, DeactivatedUserDialogViewModel>();
            Container.RegisterType<IDeactivatedUserDialogView, DeactivatedUserDialogView>();
            Container.InjectAssociatedViewType<DeactivatedUserDialogViewModel, DeactivatedUserDialogView>();
        }

        /// <summary>
        /// Initialized all modules, those included in the dependency injection container and those defined in the configuration file.
        /// </summary>
        protected override void InitializeModules()
        {
            // The event is published only after base.InitializeModules returns, so every module
            // has finished its own initialization before any subscriber reacts.
            base.InitializeModules();

            // notify all registered modules, that they have been initialized
            this.Container.Resolve<IEventAggregator>().GetEvent<ModuleInitializationCompletedEvent>().Publish(EmptyEventArgument.Empty);
        }

        #region IDisposable Implementation.

        private bool isDisposed;

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // After the first call, further calls do nothing.
            if (!isDisposed)
            {
                if (disposing)
                {
                    // dispose them all objects that owns, here
                    if (logger != null)
                    {
                        logger.Dispose();
                    }
                    // TaskScheduler.UnobservedTaskException is static and holds a reference to
                    // this instance until the handler is removed, so the finalizer cannot run
                    // while the subscription exists.
                    TaskScheduler.UnobservedTaskException -= TaskScheduler_UnobservedTaskException;
                    AppDomain.CurrentDomain.UnhandledException -= CurrentDomainOnUnhandledException;

                    if (this.application != null)
                    {
                        this.application.DispatcherUnhandledException -= this.Application_DispatcherUnhandledException;
                        this.application.Exit -= this.Application_Exit;
                        // Dropping the reference means this bootstrapper no longer keeps the
                        // application alive.
                        this.application = null;
                    }
                }

                isDisposed = true;
            }
        }

        ~RalsatraBootstrapper()
        {
            // On the finalizer path only the flag is set. The logger and event subscriptions are
            // left alone, since they may already be finalized.
            Dispose(false);
        }

        #endregion

        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            // TryResolve yields null when no RegionAdapterMappings is registered; in that case no
            // mappings are added and null is returned.
            RegionAdapterMappings regionAdapterMappings = UnityContainerHelper.TryResolve<RegionAdapterMappings>(Container);

            if (regionAdapterMappings != null)
            {
                // Selector, ItemsControl and ContentControl hosts get this framework's view-model
                // adapters, each created by the container.
                regionAdapterMappings.RegisterMapping(typeof(System.Windows.Controls.Primitives.Selector), this.Container.Resolve<ViewModelTabControllerRegionAdapter>());
                regionAdapterMappings.RegisterMapping(typeof(System.Windows.Controls.ItemsControl), this.Container.Resolve<ViewModelItemsControlRegionAdapter>());
                regionAdapterMappings.RegisterMapping(typeof(System.Windows.Controls.ContentControl), this.Container.Resolve<ViewModelContentControlRegionAdapter>());
            }

            return regionAdapterMappings;
        }
    }
}
