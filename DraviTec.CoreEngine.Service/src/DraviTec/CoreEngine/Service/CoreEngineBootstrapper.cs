/*
 * Hosts the core engine service on one Unity container held in _container. Run reads log settings
 * from the application configuration, registers the logger and monitoring manager, installs the
 * service-call policy and service locator, and initialises the modules and database. It then
 * restores a preserved worktable in the background, logs machine and version details, connects and
 * initialises the robot through the static RobotState, adds the calibration and
 * instrument-configuration policies, and starts a five-minute maintenance timer. Stop saves the
 * run worktable and axis counters; Dispose unhooks the unhandled-exception handler and disposes
 * the container, so the calls go Run, Stop, Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Net.NetworkInformation;
using CommonServiceLocator;
using Microsoft.Practices.Unity;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ralsatra.ApplicationFramework.Foundation.Utility.Settings;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Service.Resources;
using DraviTec.CoreEngine.Monitoring;
using DraviTec.CoreEngine.InstrumentConfiguration;
using DraviTec.CoreEngine.InventoryManagement;
using DraviTec.CoreEngine.LiquidHandling;
using DraviTec.CoreEngine.PersistenceAccess;
using DraviTec.CoreEngine.RobotControl;
using DraviTec.CoreEngine.RunPlanning;
using DraviTec.CoreEngine.RunProcessing;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Threading;
using System.Management;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Monitoring.Logging;
using System.Net.Sockets;
using DraviTec.CoreEngine.ObjectModel;

namespace DraviTec.CoreEngine.Service
{
    /// <summary>
    /// The CoreEngine bootstrapper.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Can't avoid")]
    public partial class CoreEngineBootstrapper : IDisposable
    {
        #region Members

        /// <summary>
        /// Log file name prefix used when the LogFileName setting is empty or contains characters
        /// not allowed in a file name.
        /// </summary>
        private const string DefaultLogFileNamePrefix = "Ralsatra";

        /// <summary>
        /// Fallback for MaxLogFileSizeInMegaByte when the setting is missing, not a number, or
        /// outside the Int32 range.
        /// </summary>
        private const int DefaultMaxLogFileSizeInMegaBytes = 10;

        /// <summary>
        /// Fallback for MaxFilesCount under the same conditions as the size limit.
        /// </summary>
        private const int DefaultMaxNumberOfLogFiles = 10;

        /// <summary>
        /// The unity container.
        /// </summary>
        private IUnityContainer _container;

        #endregion

        /// <summary>
        /// Gets or sets the _module catalog.
        /// </summary>
        private List<IModule> ModuleCatalog { get; set; }

        /// <summary>
        /// Gets the container.
        /// </summary>
        private void CreateContainer()
        {
            // Every registration, resolve and interception policy in this class goes through this
            // one instance, so Run creates it before registering anything.
            _container = new UnityContainer();
        }

        /// <summary>
        /// Creates the module catalog.
        /// </summary>
        private void CreateModuleCatalog()
        {
            // List order is initialisation order, from RunPlanning first to
            // CoreEngineInfrastructure last, and PersistenceAccess is initialised before Run
            // resolves IPersistenceInitializationService. Each module receives the same container.
            ModuleCatalog = new List<IModule>();
            ModuleCatalog.Add(new RunPlanningModule(_container));
            ModuleCatalog.Add(new MonitoringModule(_container));
            ModuleCatalog.Add(new InstrumentConfigurationModule(_container));
            ModuleCatalog.Add(new InventoryManagementModule(_container));
            ModuleCatalog.Add(new LiquidHandlingModule(_container));
            ModuleCatalog.Add(new RunProcessingModule(_container));
            ModuleCatalog.Add(new RobotControlModule(_container));
            ModuleCatalog.Add(new PersistenceAccessModule(_container));
            ModuleCatalog.Add(new CoreEngineInfrastructureModule(_container));
        }

        /// <summary>
        /// Initializes the modules.
        /// </summary>
        private void InitializeModules()
        {
            // Modules are initialised one after another; an exception from one stops the rest and
            // leaves Run.
            foreach (IModule module in ModuleCatalog)
            {
                module.Initialize();
            }
        }

        /// <summary>
        /// The run.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "PP: Need to catch any type of exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Temporary need.")]
        public void Run()
        {
            // Subscribed first, so unhandled exceptions from any thread during start-up and later
            // operation reach the handler, which logs them through the container's monitoring
            // manager; Dispose removes it.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            // Filled by ScanUsbPort's out parameter; RobotState.IsConnectedThroughUsb is set from
            // it only if the scan completes.
            bool isUsbController = false;
            // Create the container
            CreateContainer();
            // Log directory, file name prefix, size and count limits and UI culture go into
            // GlobalApplicationSettings before the logger adapter is created.
            InitializeGlobalSettings();

            // Add custom settings to the logger adapter
            EnterpriseLibraryLoggerAdapter loggerAdapter = new EnterpriseLibraryLoggerAdapter();
            // Replaces the adapter's hardware and main sinks with ones bound to the configured
            // categories and levels before anything is logged through it.
            OnApplyCustomLoggerSettings(loggerAdapter);
            _container.RegisterInstance<IRalsatraLoggerFacade>(loggerAdapter);
            
            // Register monitoring manager
            MonitoringManager monitoringManager = new MonitoringManager(_container, loggerAdapter);
            // Logged through the local instance, because IMonitoringManager is registered in the
            // container only in the next step.
            LogCurrentDriverVersion(monitoringManager);

            // Must be registered before ConfigureServiceCallPolicy, which resolves
            // IMonitoringManager to build its handler.
            _container.RegisterInstance<IMonitoringManager>(monitoringManager);

            // Setup the policies for call logging
            ConfigureServiceCallPolicy();

            // Set the service locator instance in the service locators provider
            ServiceLocator.SetLocatorProvider(GetServiceLocator);

            // Modules are created only after the Interception extension with its service-call
            // policy and the service locator are in place, so they work against a container that
            // already has both.
            CreateModuleCatalog();
            InitializeModules();

            // Only SqlCeException is logged here, under HardwareError, and rethrown, which ends
            // Run; other exception types leave Run without this log entry.
            try
            {
                // Initialize core engine database
                _container.Resolve<IPersistenceInitializationService>().Initialize();
            }
            catch (SqlCeException ex)
            {
                monitoringManager.Log(CoreEngineLogCategory.HardwareError, ex);
                throw;
            }

            // Get the latest instrument type from configuration file and update to persisted or default settings
            InstrumentConfigurationSection instrumentConfigurationSection = (InstrumentConfigurationSection)ConfigurationManager.GetSection("InstrumentConfiguration");
            // Without an InstrumentConfiguration section the instrument type keeps the value it
            // already has.
            if (instrumentConfigurationSection != null)
            {
                monitoringManager.Instrument.InstrumentType = instrumentConfigurationSection.InstrumentType;
            }

            // Init synchronized worktable
            Task.Factory.StartNew(
                () =>
                    {
                        // Runs concurrently with the rest of Run, so the preserved worktable may
                        // be restored before or after the robot is initialised. PreserveWorktable
                        // is called by Stop and by the calibration handler after a failed call.
                        IWorkTableSerializationService serializationService =
                            _container.Resolve<IWorkTableSerializationService>();
                        Common.ObjectModel.Worktable.WorktableSetup preservedWorktable =
                            serializationService.RetrievePreservedWorktable();
                        // Null when nothing has been preserved; the inventory is then left as it
                        // is.
                        if (preservedWorktable != null)
                        {
                            try
                            {
                                _container.Resolve<IRuntimeInventory>().UpdateWorktableSetup(preservedWorktable);
                            }
                            catch (DraviTecException ex)
                            {
                                // Only DraviTecException is caught here. Any other failure ends
                                // the task unobserved and is not logged.
                                monitoringManager.Log(CoreEngineLogCategory.Service, ex);
                            }
                        }
                    });

            // Log information
            string frameworkVersion = ((System.Runtime.Versioning.TargetFrameworkAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Runtime.Versioning.TargetFrameworkAttribute), false).First()).FrameworkName;
            // Logs the machine name, OS version, whether the OS is 64-bit, and the target
            // framework name taken from this assembly's TargetFrameworkAttribute.
            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Service, new RalsatraMessage(LogMessages.MessageKeys.MachineName_OS, Environment.MachineName, Environment.OSVersion, Environment.Is64BitOperatingSystem, frameworkVersion));

            // Each address stays empty when its lookup fails or finds nothing; each lookup has its
            // own try, so one failure neither stops start-up nor blanks the others.
            string ipAddress = string.Empty;
            string gatewayAddress = string.Empty;
            string ipMaskAddress = string.Empty;
            try
            {
                // take the first
                IPAddress[] addresses = Dns.GetHostAddresses(Environment.MachineName);
                // Takes the first IPv4 entry among the DNS addresses for the machine name; IPv6
                // addresses are skipped.
                IPAddress firstIpV4Address = addresses.Where(s => s.AddressFamily == AddressFamily.InterNetwork).FirstOrDefault();
                if (firstIpV4Address != null)
                {
                    ipAddress = firstIpV4Address.ToString();
                }
            }
            catch (Exception ex)
            {
                monitoringManager.Log(CoreEngineLogCategory.Service, ex);
            }

            try
            {
                // Uses the first gateway of the first network interface in the order the system
                // lists them; with no interface at all the call on the null result throws and the
                // catch logs it.
                GatewayIPAddressInformation gatewayAddressInformation = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault().GetIPProperties().GatewayAddresses.FirstOrDefault();
                if (gatewayAddressInformation != null)
                {
                    gatewayAddress = gatewayAddressInformation.Address != null ? gatewayAddressInformation.Address.ToString() : string.Empty;
                }
            }
            catch (Exception ex)
            {
                monitoringManager.Log(CoreEngineLogCategory.Service, ex);
            }

            try
            {
                // Ip Mask
                UnicastIPAddressInformationCollection unicastAddressInformation = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault().GetIPProperties().UnicastAddresses;
                if (unicastAddressInformation != null)
                {
                    // Takes the IPv4 mask of the last unicast address on that same first
                    // interface, or an empty string when there is no address or no mask.
                    ipMaskAddress = unicastAddressInformation.LastOrDefault() != null && unicastAddressInformation.LastOrDefault().IPv4Mask != null ? unicastAddressInformation.LastOrDefault().IPv4Mask.ToString() : string.Empty;
                }
            }
            catch (Exception ex)
            {
                monitoringManager.Log(CoreEngineLogCategory.Service, ex);
            }

            // Logged in every case, with empty fields for whatever could not be found.
            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Service, new RalsatraMessage(LogMessages.MessageKeys.PC_IPSubnetGateway, ipAddress, gatewayAddress, ipMaskAddress));

            // The version comes from CoreEngineVersion, that is, from this assembly's version.
            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Service, new RalsatraMessage(LogMessages.MessageKeys.CoreEngineVersion, CoreEngineVersion.ToString()));

            // Copies the simulation switch into RobotState before connecting, so the robot
            // start-up below and the started message both branch on RobotState.IsSimulation.
            if (Program.IsSimulation)
            {
                RobotState.IsSimulation = true;
            }

            // Any exception from the port scan or robot start-up is logged and Run carries on; the
            // instrument keeps the last state reported, for example EngineInitialized if
            // InitializeRobot threw.
            try
            {
                // IMPORTANT:init rcm AFTER persistance init in order to get Port values, etc!
                // Connecting reads and writes the instrument's records, so it runs in a unit of
                // work of its own: no service call's is open yet.
                using (_container.Resolve<Ralsatra.ApplicationFramework.Foundation.Data.IUnitOfWorkFactory>().Create())
                {
                    RobotState.RobotControlManager.ScanUsbPort(out isUsbController);
                }
                // Reached only when ScanUsbPort returns normally, after its unit of work has
                // closed.
                RobotState.IsConnectedThroughUsb = isUsbController;

                // The engine is started: the state InitializeRobot requires. On the instrument the
                // robot is initialised and homed; InitializeAndMoveRobotToHomePosition skips the
                // simulator, which is initialised directly. An initialised robot is reported as
                // Initialized, the state of a ready instrument; a due task then puts it into maintenance.
                monitoringManager.SetAndReportInstrumentState(DraviTec.Common.Infrastructure.InstrumentState.EngineInitialized);
                using (_container.Resolve<Ralsatra.ApplicationFramework.Foundation.Data.IUnitOfWorkFactory>().Create())
                {
                    if (RobotState.IsSimulation)
                    {
                        RobotState.RobotControlManager.InitializeRobot();
                    }
                    else
                    {
                        RobotState.RobotControlManager.InitializeAndMoveRobotToHomePosition();
                    }

                    // When the robot did not initialise, no Initialized state is reported and
                    // EngineInitialized stays the current state.
                    if (RobotState.IsInitialized)
                    {
                        monitoringManager.SetAndReportInstrumentState(DraviTec.Common.Infrastructure.InstrumentState.Initialized);
                    }

                    // Runs inside the same unit of work as the robot start-up.
                    RobotState.InventoryManager.UpdateInstrumentState();
                }
            }
            catch (Exception exception)
            {
                monitoringManager.Log(CoreEngineLogCategory.Service, exception);
            }

            // Logged after the robot start-up so the logged state reflects its outcome; the second
            // entry adds serial number and firmware version.
            RalsatraMessage instrumentInformation = new RalsatraMessage(LogMessages.MessageKeys.InstrumentInformation, monitoringManager.Instrument.InstrumentType.ToString(), monitoringManager.Instrument.InstrumentState.ToString(), monitoringManager.Instrument.PipettorHeadId);
            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Service, instrumentInformation);

            RalsatraMessage instrumentInformation1 = new RalsatraMessage(LogMessages.MessageKeys.InstrumentInformation1, monitoringManager.Instrument.SerialNumber, monitoringManager.Instrument.FirmwareVersion);
            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Service, instrumentInformation1);

            // Chooses the simulation or the normal started message; both carry the instrument
            // type.
            if (RobotState.IsSimulation)
            {
                monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Service, new RalsatraMessage(Messages.MessageKeys.DraviTecCoreEngineServiceStartedInSimulation, monitoringManager.Instrument.InstrumentType.ToString()));
            }
            else
            {
                monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Service, new RalsatraMessage(Messages.MessageKeys.DraviTecCoreEngineServiceStarted, monitoringManager.Instrument.InstrumentType.ToString()));
            }
            
            // Calibration call policy
            ConfigureCalibrationCallPolicy();

            // Instrument configuration policy
            ConfigureInstrumentConfigurationCallPolicy();

            // start isTaskDue timer
            StartIsTaskDueTimer(monitoringManager);
        }

        /// <summary>
        /// Finds files whose name matches the SI_ENUM.dll pattern under SILABENUMAPI through a WMI
        /// CIM_DataFile query, and logs the file version of each match. % is the WQL LIKE wildcard,
        /// and the backslashes are doubled once for C# and once for WQL. Any failure, such as WMI
        /// being unavailable, is logged and start-up continues.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Needed.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1302:DoNotHardcodeLocaleSpecificStrings", MessageId = "system32", Justification = "Needed.")]
        private void LogCurrentDriverVersion(MonitoringManager monitoringManager)
        {
            try
            {
                SelectQuery wmiQuery = new SelectQuery("CIM_DataFile");
                wmiQuery.Condition =
                @"TargetInstance.Name LIKE " +
                "\"%SILABENUMAPI\\\\SI_ENUM.dll%\"";
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(wmiQuery);

                ManagementObjectCollection myItems = objSearcher.Get();

                if (myItems.Count > 0)
                {
                    foreach (ManagementObject myItemObj in myItems)
                    {
                        string messagePath = myItemObj["Name"].ToString();
                        //added for x64 build support it should be as install 64bit driver
                        if (Environment.Is64BitOperatingSystem)
                        {
                            // On a 64-bit OS the SysWOW64 part of the path becomes system32 before
                            // the version is read; String.Replace is case-sensitive, so only that
                            // exact spelling changes.
                            messagePath = messagePath.Replace("SysWOW64", "system32");
                        }

                        // FileVersion is null when the file has no version resource, and that null
                        // is passed to the message as it is.
                        string driverVersion = FileVersionInfo.GetVersionInfo(messagePath.ToString()).FileVersion;
                        monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Service, new RalsatraMessage(Messages.MessageKeys.SiLabsDriverVersion, driverVersion));
                    }
                }
            }
            catch (Exception exception)
            {
                monitoringManager.Log(CoreEngineLogCategory.Service, exception);
            }
        }


        /// <summary>
        /// The stop.
        /// </summary>
        public void Stop()
        {
            // Preserves the current run worktable and the axis counters before logging the stop. The
            // container must still be alive here, so Dispose has to come after Stop.
            IMonitoringManager monitoring = _container.Resolve<IMonitoringManager>();

            // Save worktable serialized
            Common.ObjectModel.Worktable.WorktableSetup serializing = _container.Resolve<IInventoryManagement>().Inventory.RunWorktableSetup;
            if (serializing != null)
            {
                _container.Resolve<IWorkTableSerializationService>().PreserveWorktable(serializing);
            }

            // Preserve all axis counters, on a thread of its own: under Mono a completed
            // TransactionScope stays current on the thread that started the engine, and no
            // session opens there.
            System.Threading.Tasks.Task.Factory.StartNew(() => _container.Resolve<IInventoryManagement>().SaveAllAxisCountersToDB(Infrastructure.RobotState.InstrumentSerialNumber), System.Threading.Tasks.TaskCreationOptions.LongRunning).Wait();

            // Reached only after Wait returns; if the counter task fails, Wait rethrows its
            // exception inside an AggregateException and this stop entry is not written.
            monitoring.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Service, new RalsatraMessage(Messages.MessageKeys.DraviTecCoreEngineServiceStopped, monitoring.Instrument.InstrumentType.ToString()));
        }

        /// <summary>
        /// Swaps the adapter's default sinks for configured ones. A HardwareLogSink is replaced by
        /// a new one that writes .txt files for the HardwareError category only, at
        /// LogConfiguration's HardwareLogLevel. A MainLogSink is replaced by one taking eight
        /// categories at MainLogLevel. Sinks of other types stay registered unchanged.
        /// </summary>
        private void OnApplyCustomLoggerSettings(EnterpriseLibraryLoggerAdapter enterpriseLibraryLoggerAdapter)
        {
            LogConfigurationSection logConfigurationSection = (LogConfigurationSection)ConfigurationManager.GetSection("LogConfiguration");

            foreach (ILogSink logSink in enterpriseLibraryLoggerAdapter.RegisteredLogSinks)
            {
                if (logSink is HardwareLogSink)
                {
                    enterpriseLibraryLoggerAdapter.UnregisterLogSink(logSink);

                    HardwareLogSink hardwareLogSink = new HardwareLogSink();
                    hardwareLogSink.LogFileSuffix = ".txt";
                    enterpriseLibraryLoggerAdapter.RegisterLogSink(
                        hardwareLogSink,
                        new List<RalsatraLogSinkConfiguration>
                        {
                            new RalsatraLogSinkConfiguration
                                (RalsatraLogCategory.HardwareError,
                                logConfigurationSection.HardwareLogLevel)
                        });
                }

#pragma warning disable 612
                if (logSink is MainLogSink)
                {
                    enterpriseLibraryLoggerAdapter.UnregisterLogSink(logSink);

                    MainLogSink mainLogSink = new MainLogSink();

                    // Add following log categories
                    // Core Engine
                    // Service
                    // Driver
                    // Maintenance
                    // Performance
                    // Hardware Error
                    List<RalsatraLogSinkConfiguration> logSinkConfigurations = new List<RalsatraLogSinkConfiguration>();
                    // HardwareError is listed here too, so hardware errors reach both sinks, each
                    // filtered by its own level.
                    logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Simulation, logConfigurationSection.MainLogLevel));
                    logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Service, logConfigurationSection.MainLogLevel));
                    logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Maintenance, logConfigurationSection.MainLogLevel));
                    logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Performance, logConfigurationSection.MainLogLevel));
                    logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Driver, logConfigurationSection.MainLogLevel));
                    logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.Exception, logConfigurationSection.MainLogLevel));
                    logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.CoreEngine, logConfigurationSection.MainLogLevel));
                    logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.HardwareError, logConfigurationSection.MainLogLevel));
                    enterpriseLibraryLoggerAdapter.RegisterLogSink(mainLogSink, logSinkConfigurations);
                }
#pragma warning restore 612
            }
        }

        /// <summary>
        /// The current_domain_unhandled_exception.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="unhandledExceptionEventArgs">
        /// The unhandled_exception_event_args.
        /// </param>
        private void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            // The exception is logged the same way whether or not the runtime is terminating; a
            // thrown object that is not an Exception is ignored.
            IMonitoringManager monitoring = _container.Resolve<IMonitoringManager>();

            Exception exception = unhandledExceptionEventArgs.ExceptionObject as Exception;
            if (exception != null)
            {
                if (unhandledExceptionEventArgs.IsTerminating)
                {
                    monitoring.Log(CoreEngineLogCategory.Service, exception);
                }
                else
                {
                    monitoring.Log(CoreEngineLogCategory.Service, exception);
                }
            }
        }
        
        /// <summary>
        /// Gets the core engine version.
        /// </summary>
        public static Common.ObjectModel.RalsatraVersion CoreEngineVersion
        {
            // Built anew from the executing assembly's version on every access; each of the four
            // version parts is copied to the field of the same role.
            get
            {
                return new Common.ObjectModel.RalsatraVersion
                {
                    MajorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major,
                    MinorVersion =
                        Assembly.GetExecutingAssembly().GetName().Version.Minor,
                    Build = Assembly.GetExecutingAssembly().GetName().Version.Build,
                    Revision =
                        Assembly.GetExecutingAssembly().GetName().Version.Revision
                };
            }
        }

        /// <summary>
        /// Configure the service call to log entering/leaving information.
        /// </summary>
        private void ConfigureServiceCallPolicy()
        {
            // The Interception extension is added here once. Later Configure methods add it only
            // if it is not yet present, before they add their own policy.
            _container.AddNewExtension<Interception>();
            // Matches methods tagged with LogPoints.ServiceCall; the false argument makes the tag
            // comparison case-sensitive.
            IMatchingRule serviceCallMatchingRule = new TagAttributeMatchingRule(LogPoints.ServiceCall, false);
            // Resolving IMonitoringManager here requires it to be registered first, as Run does.
            ICallHandler serviceCallHandler = new ServiceCallHandler(_container.Resolve<IMonitoringManager>());
            _container.Configure<Interception>()
                .AddPolicy(LogPolicies.ServiceCallLog)
                .AddMatchingRule(serviceCallMatchingRule)
                .AddCallHandler(serviceCallHandler);
        }

        /// <summary>
        /// Configure the calibration call to log some not continuation messages when exception catched.
        /// </summary>
        private void ConfigureCalibrationCallPolicy()
        {
            // Configure<Interception>() returns null when the extension has not been added; in Run
            // the service-call policy has already added it, so this branch matters only if the
            // method is called without that step.
            if (_container.Configure<Interception>() == null)
            {
                _container.AddNewExtension<Interception>();
            }
            // Case-sensitive match on the calibration tag; the handler gets the container so it
            // can resolve inventory services when a call fails.
            IMatchingRule calibrationToolStandMatchingRule = new TagAttributeMatchingRule(LogPoints.CalibrationCall, false);
            ICallHandler calibrationToolStandCallHandler = new CalibrationCallHandler(_container, _container.Resolve<IMonitoringManager>());
            _container.Configure<Interception>()
                .AddPolicy(LogPolicies.CalibrationLog)
                .AddMatchingRule(calibrationToolStandMatchingRule)
                .AddCallHandler(calibrationToolStandCallHandler);
        }

        /// <summary>
        /// Configure the instrument configuration to log some not continuation messages when exception catched.
        /// </summary>
        private void ConfigureInstrumentConfigurationCallPolicy()
        {
            if (_container.Configure<Interception>() == null)
            {
                _container.AddNewExtension<Interception>();
            }
            // Case-sensitive match on the instrument-configuration tag.
            IMatchingRule instrumentConfigurationMatchingRule = new TagAttributeMatchingRule(LogPoints.InstrumentConfigurationCall, false);
            ICallHandler instrumentConfigurationHandler = new InstrumentConfigurationCallHandler(_container, _container.Resolve<IMonitoringManager>());
            _container.Configure<Interception>()
                .AddPolicy(LogPolicies.InstrumentConfigurationLog)
                .AddMatchingRule(instrumentConfigurationMatchingRule)
                .AddCallHandler(instrumentConfigurationHandler);
        }

        /// <summary>
        /// The get service locator.
        /// </summary>
        /// <returns>
        /// The Microsoft.Practices.ServiceLocation.IServiceLocator.
        /// </returns>
        private IServiceLocator GetServiceLocator()
        {
            // Called by ServiceLocator whenever it needs a locator; each call wraps the same
            // container in a new UnityServiceLocator.
            return new UnityServiceLocator(_container);
        }

        /// <summary>
        /// The initialize global settings.
        /// </summary>
        private void InitializeGlobalSettings()
        {
            // Log File
            string logDirectoryName = ConfigurationManager.AppSettings["LogFileDirectoryName"];
            // An empty setting puts logs next to the executing assembly. A relative setting is
            // combined with that assembly's directory, not the process working directory, so
            // "Logs" becomes <assembly dir>\Logs. A rooted path is used as given.
            if (string.IsNullOrEmpty(logDirectoryName))
            {
                logDirectoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            else if (!Path.IsPathRooted(logDirectoryName))
            {
                // Set to 'CWD' in case of relative path is set
                logDirectoryName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), logDirectoryName);
            }

            GlobalApplicationSettings.LogDirectoryPath = logDirectoryName;

            // Log File Name Prefix
            string logFileNamePrefix = ConfigurationManager.AppSettings["LogFileName"];
            // A match on FileHandlingRegex means the prefix holds a character not allowed in file
            // names, so "Ralsatra" is used instead.
            if (string.IsNullOrEmpty(logFileNamePrefix) || FileHandlingRegex.InvalidFileNameCharactersRegex.IsMatch(logFileNamePrefix))
            {
                logFileNamePrefix = DefaultLogFileNamePrefix;
            }

            GlobalApplicationSettings.LogFileNamePrefix = logFileNamePrefix;

            // Max Log File Size
            string maxLogFileSize = ConfigurationManager.AppSettings["MaxLogFileSizeInMegaByte"];
            if (!string.IsNullOrEmpty(maxLogFileSize))
            {
                try
                {
                    // Parsed with InvariantCulture: "20" gives 20, while "abc" or a number beyond
                    // the Int32 range falls back to 10.
                    GlobalApplicationSettings.MaxLogFileSizeInMB = Convert.ToInt32(maxLogFileSize, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    GlobalApplicationSettings.MaxLogFileSizeInMB = DefaultMaxLogFileSizeInMegaBytes;
                }
                catch (OverflowException)
                {
                    GlobalApplicationSettings.MaxLogFileSizeInMB = DefaultMaxLogFileSizeInMegaBytes;
                }
            }
            else
            {
                GlobalApplicationSettings.MaxLogFileSizeInMB = DefaultMaxLogFileSizeInMegaBytes;
            }

            // Max Log File Count
            string maxLogFileCount = ConfigurationManager.AppSettings["MaxFilesCount"];
            if (!string.IsNullOrEmpty(maxLogFileCount))
            {
                try
                {
                    // Same parsing and fallback as the size limit, with 10 files as the default.
                    GlobalApplicationSettings.MaxNoOfLogFiles = Convert.ToInt32(maxLogFileCount, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    GlobalApplicationSettings.MaxNoOfLogFiles = DefaultMaxNumberOfLogFiles;
                }
                catch (OverflowException)
                {
                    GlobalApplicationSettings.MaxNoOfLogFiles = DefaultMaxNumberOfLogFiles;
                }
            }
            else
            {
                GlobalApplicationSettings.MaxNoOfLogFiles = DefaultMaxNumberOfLogFiles;
            }

            // Culture Info (optional)
            string userInterfaceCultureInfo = ConfigurationManager.AppSettings["UserInterfaceCultureInfo"];
            // No setting keeps the thread's current UI culture. A name such as "de-DE" is used if
            // .NET knows it; an unknown name throws an ArgumentException (CultureNotFoundException
            // derives from it) and also falls back to the current UI culture.
            if (string.IsNullOrEmpty(userInterfaceCultureInfo))
            {
                GlobalApplicationSettings.UserInterfaceCultureInfo = Thread.CurrentThread.CurrentUICulture;
            }
            else
            {
                try
                {
                    GlobalApplicationSettings.UserInterfaceCultureInfo = new CultureInfo(userInterfaceCultureInfo);
                }
                catch (ArgumentException)
                {
                    GlobalApplicationSettings.UserInterfaceCultureInfo = Thread.CurrentThread.CurrentUICulture;
                }
            }
        }

        /// <summary>
        /// Starts a System.Timers.Timer whose Elapsed handler calls OnTimedEvent every 300000 ms on
        /// a thread-pool thread, so the first tick comes five minutes after start-up, not at once.
        /// A failure to create the timer is logged and start-up still completes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Needed.")]
        private void StartIsTaskDueTimer(IMonitoringManager monitoringManager)
        {
            try
            {
                System.Timers.Timer aTimer = new System.Timers.Timer();
                aTimer.Elapsed += (sender, args) => OnTimedEvent(monitoringManager);

                // Set the Interval to 300 seconds (5 minutes).
                aTimer.Interval = 300000;
                // Setting Enabled and calling Start have the same effect; either one alone starts
                // the timer.
                aTimer.Enabled = true;
                aTimer.Start();
            }
            catch (Exception exception)
            {
                monitoringManager.Log(CoreEngineLogCategory.Service, exception);
            }
        }

        /// <summary>
        /// Asks RobotState to report the maintenance state on each tick; any exception is logged so
        /// it does not escape the timer thread, and the next tick runs as usual.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Needed.")]
        private static void OnTimedEvent(IMonitoringManager monitoringManager)
        {
            try
            {
                RobotState.ReportMaintenanceState();
            }
            catch (Exception ex)
            {
                monitoringManager.Log(CoreEngineLogCategory.Service, ex);
            }
        }

        /// <summary>
        /// The handler is removed before the container is disposed, because
        /// CurrentDomainOnUnhandledException resolves the monitoring manager from that container.
        /// </summary>
        public void Dispose()
        {
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomainOnUnhandledException;
            GC.SuppressFinalize(this);
            _container.Dispose();
        }
    }
}
