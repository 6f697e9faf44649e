/*
 * Holds the installer window's view-model state. UI flags, a progress value and selection flags
 * raise PropertyChanged only when their value actually changes, and each notification goes back
 * into CanOKExecute through a handler the constructor attaches first. The constructor then reads
 * the instrument selection from a setup XML file, registers repository proxies and persistence
 * services in a private Unity container, and points the global ServiceLocator at that container.
 * InitializePersistenceAccess later resolves from the same container, so it depends on those
 * registrations having run. EncryptConnectionString is a separate static helper that protects the
 * connection strings section of a given executable's config file.
 */
namespace ConfigurationInstaller
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.Monitoring;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using DraviTec.CoreEngine.PersistenceAccess;
    using DraviTec.CoreEngine.PersistenceAccess.Services;
    using ConfigurationInstaller.RepositoryProxy;
    using CommonServiceLocator;
    using Microsoft.Practices.Unity;
    using Unity;
    using Unity.Lifetime;
    using Microsoft.Practices.Unity.InterceptionExtension;

    using System.Configuration;
    using System.IO;

    /// <summary>
    /// This is a <see cref="MainWindowViewModel"/> class.
    /// </summary>
    public partial class MainWindowViewModel : INotifyPropertyChanged
    {
        #region Private Fields
        /// <summary>
        /// These kit and cycler folder paths are relative and step up one level before descending,
        /// so what they point to depends on the base directory they are resolved against.
        /// </summary>
        private const string LuaFilePath = @"..\script\AdditionalTasks.lua";
        private const string PgeKitFilesPath = @"..\script\KitConfig\PGE";
        private const string PpaKitFilesPath = @"..\script\KitConfig\PPA";
        private const string PspKitFilesPath = @"..\script\KitConfig\PSP";
        private const string PgpKitFilesPath = @"..\script\KitConfig\PGP";
        private const string QchtKitFilesPath = @"..\script\KitConfig\QCHT";
        private const string QchtIconsPath = @"..\script\KitConfig\QCHT\Icons";
        private const string QGCyclerFilesPath = @"..\script\ConfigCycler";

        private const string SqlScriptPath = @"..\LL\LabwareUpdates.sqlce";
        private const string DefaultRuntimeLLPath = @"..\LL\PLE-LL.sdf";
        private const string DefaultCopiedLLPath = @"..\LL\LabwareLibrary.sdf";
        private const string ConfigInstExe = "ConfigurationInstaller.exe";

        //QGContants
        private const string QIAcubeHTCoreEngineService = "QIAcubeHTCoreEngineService";
        private const string DraviTecCoreEngineService = "DraviTecCoreEngineService";
        private const string coreEngineConfigFileName = @"DraviTec.CoreEngine.Service.exe.config";
        private const string coreEngineExeFileName = "DraviTec.CoreEngine.Service.exe";

        //Log settings
        private const int DefaultMaxLogFileSizeInMB = 10;
        private const int DefaultMaxNoOfLogFiles = 10;
        private const string DefaultLogFileNamePrefix = "Ralsatra";

        private string dbPass = "<database-password>";
        /// <summary>
        /// Starts as an empty string rather than null, so string operations on it before it is
        /// assigned do not throw.
        /// </summary>
        private string CopiedLLPath = string.Empty;

        /// <summary>
        /// One container per view-model instance. Every registration in the constructor and every
        /// resolve in InitializePersistenceAccess use this same object, and the global service
        /// locator wraps it too.
        /// </summary>
        private Unity.IUnityContainer container = new Unity.UnityContainer();
        private bool IsLLUpdateStart;
        private bool IsLabwareLibraryUpdated;
        private bool IsLabwareLibraryUpdatedWithScript;
        private bool IsFileInstalled;
        private bool IsAuditTrailEntryFailed;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Category> pLECategoriesList;

        //Repository Proxies
        private ConfigurationInstaller.RepositoryProxy.IAdapterRepositoryProxy auditTrailRepositoryProxy;

        //Property Lists

        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Adapter> pLEAdapterList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Plate> pLEPlateList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Tube> pLETubeList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Manufacturer> pLEManufacturerList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Accessory> pLEAccessoryList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Adapter> lLAdapterList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Plate> lLPlateList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.PlateLayout> lLPlateLayoutList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.PlateLayout> pLEPlateLayoutList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Tube> lLTubeList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Manufacturer> lLManufacturerList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.InstrumentImage> lLInstrumentImageList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Shape> lLShapeList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Shape> pLEShapeList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.LiquidContainerSpec> lLLiquidContainerSpecList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Accessory> lLAccessoryList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Category> lLCategoriesList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.VolumeProfileBase> pLeVolumeProfileBaseList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.VolumeProfileBase> lLeVolumeProfileBaseList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.PlatePosition> pLEPlatePositionList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.PlatePosition> lLPlatePositionList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.AdapterPosition> pLEAdapterPositionList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.AdapterPosition> lLAdapterPositionList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.AccessoryPlateMapping> pLEAccessoryPlateMapping;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.AccessoryPlateMapping> lLAccessoryPlateMapping;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.AccessoryAdapterMapping> pLEAccessoryAdapterMapping;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.AccessoryAdapterMapping> lLAccessoryAdapterMapping;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Socket> lLSocketList;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.SocketPlateMapping> pLESockectPlateMapping;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.SocketPlateMapping> lLSockectPlateMapping;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.SocketAdapterMapping> pLESockectAdapterMapping;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.SocketAdapterMapping> lLSockectAdapterMapping;
        private IList<DraviTec.CoreEngine.ObjectModel.Worktable.Segment> lLSegmentList;
        private IList<int> lLSegmentIdList;

        //Audit Trail
        private IList<string> QGKitFiles = new List<string>();
        private IList<string> QGKitFilesVersion = new List<string>();
        private IList<string> QGCyclerFiles = new List<string>();
        private IList<string> QGCyclerFilesVersion = new List<string>();

        private IList<string> QCHTKitFiles = new List<string>();
        private IList<string> QCHTKitFilesVersion = new List<string>();

        /// <summary>
        /// SetSelectedInstrument sets at most one of these two flags to true, and it leaves both
        /// false when no instrument name matches.
        /// </summary>
        private bool qgSelected = false;
        private bool qchtSelected = false;

        //Selected paths

        private string installedAuditTrailPath;
        private string installedQGDataPath;

        //Service state
        private bool isServiceMethodStart;
        private bool isServiceMethodComplete;


        //UI Controls
        private bool isOKEnabled;
        private bool isBackEnabled;
        private int progressPercentage = 0;

        //File Paths
        private string qchtInstalledKitFolder;
        private string qchtInstalledIconsFolder;
        private string pgeInstalledKitFolder;
        private string pPaInstalledKitFolder;
        private string pSpInstalledKitFolder;
        private string pGpInstalledKitFolder;
        private string qgInstalledCyclerFolder;

        private bool finishLogMsgNotYetAdded;

        #endregion

        #region Constructor
        public MainWindowViewModel()
        {
            // The handler is attached before SetSelectedInstrument runs, so setting QGSelected or
            // QCHTSelected there already triggers CanOKExecute. That call happens before any of
            // the container registrations below.
            this.PropertyChanged += MainWindowViewModel_PropertyChanged;
            //Fetch the selected instrument type from the Resources Folder.
            //Istead of relying on the registry entry it self.
            this.SetSelectedInstrument();

            // These two interfaces are registered without a lifetime manager, so each resolve
            // creates a new instance.
            container.RegisterType<IMonitoringManager, MonitoringManager>();
            container.RegisterType<IPersistenceInitializationService, PersistenceInitializationService>();
            // The three repository proxies are container-scoped singletons: the first resolve
            // creates the instance and later resolves return it. Each one is wrapped in a
            // transparent proxy with policy injection, so its calls pass through whatever call
            // handlers the matching policies configure.
            container.RegisterType<IAdapterRepositoryProxy, AdapterRepositoryProxy>(new ContainerControlledLifetimeManager(),
                new InterceptionBehavior<PolicyInjectionBehavior>(),
                new Interceptor<TransparentProxyInterceptor>());
            container.RegisterType<IPlateRepositoryProxy, PlateRepositoryProxy>(new ContainerControlledLifetimeManager(),
                new InterceptionBehavior<PolicyInjectionBehavior>(),
                new Interceptor<TransparentProxyInterceptor>());
            container.RegisterType<ITubeRepositoryProxy, TubeRepositoryProxy>(new ContainerControlledLifetimeManager(),
                new InterceptionBehavior<PolicyInjectionBehavior>(),
                new Interceptor<TransparentProxyInterceptor>());

            // The locator provider is process-wide. The lambda captures this instance, so each
            // call builds a fresh UnityServiceLocator over this view model's container, and
            // constructing another view model replaces the provider.
            ServiceLocator.SetLocatorProvider(() => GetServiceLocator());
        }
        #endregion


        #region Private Constructs
        /// <summary>
        /// Gets QGSelected.
        /// </summary>
        private bool QGSelected
        {
            get
            {
                return this.qgSelected;
            }

            set
            {
                // Because of this equality guard, assigning the same value again raises no event
                // and does not re-run CanOKExecute. The guard also ends the chain when
                // CanOKExecute assigns a property whose notification would lead back into it.
                if (this.qgSelected != value)
                {
                    this.qgSelected = value;
                    // The notification is raised even though the property is private, and the
                    // constructor's handler reacts to it as it would to a public property.
                    this.NotifyPropertyChanged("QGSelected");
                }
            }
        }

        /// <summary>
        /// Gets QCHTSelected.
        /// </summary>
        private bool QCHTSelected
        {
            get
            {
                return this.qchtSelected;
            }

            set
            {
                if (this.qchtSelected != value)
                {
                    this.qchtSelected = value;
                    this.NotifyPropertyChanged("QCHTSelected");
                }
            }
        }

        /// <summary>
        /// Gets IsOKEnabled.
        /// </summary>
        public bool IsOKEnabled
        {
            get
            {
                return this.isOKEnabled;
            }

            set
            {
                if (this.isOKEnabled != value)
                {
                    this.isOKEnabled = value;
                    this.NotifyPropertyChanged("IsOKEnabled");
                }
            }
        }

        /// <summary>
        /// Gets IsBackEnabled.
        /// </summary>
        public bool IsBackEnabled
        {
            get
            {
                return this.isBackEnabled;
            }

            set
            {
                if (this.isBackEnabled != value)
                {
                    this.isBackEnabled = value;
                    this.NotifyPropertyChanged("IsBackEnabled");
                }
            }
        }

        /// <summary>
        /// Gets the value of Progress percentage displayed in the UI.
        /// </summary>
        public int ProgressPercentage
        {
            get
            {
                return this.progressPercentage;
            }

            set
            {
                // For example, setting 40 twice in a row raises one notification, so a binding
                // sees each distinct value once.
                if (this.progressPercentage != value)
                {
                    this.progressPercentage = value;
                    this.NotifyPropertyChanged("ProgressPercentage");
                }
            }
        }

        private void InitializePersistenceAccess()
        {
            try
            {
                // Resolving creates a fresh initialization service, since no lifetime manager is
                // registered for it. Its Initialize runs before the module is built over the same
                // container.
                container.Resolve<IPersistenceInitializationService>().Initialize();
                PersistenceAccessModule persistenceAccessModule = new PersistenceAccessModule(container);
                persistenceAccessModule.Initialize();
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown with a bare throw, which keeps the
                // original stack trace, so callers still see the failure.
                LogExceptions(ex);
                throw;
            }
        }

        /// <summary>
        /// The <see cref="GetServiceLocator"/> method
        /// </summary>
        /// <returns></returns>
        private IServiceLocator GetServiceLocator()
        {
            // A new locator object is created on every call, but each one resolves from the single
            // container field, so singletons registered there are shared across all locators.
            return new UnityServiceLocator(this.container);
        }

        /// <summary>
        /// Encrypt coneection string
        /// </summary>
        /// <param name="exeFile"></param>
        private static void EncryptConnectionString(string exeFile)
        {
            // Opens the configuration belonging to the executable path passed in, not the
            // installer's own configuration.
            Configuration config = ConfigurationManager.OpenExeConfiguration(exeFile);
            ConfigurationSection connSection = config.GetSection("connectionStrings");
            // Checking IsProtected avoids applying protection a second time to a section that is
            // already encrypted.
            if (!connSection.SectionInformation.IsProtected)
            {
                // This provider uses Windows data protection, which by default ties the encrypted
                // section to the machine that encrypted it.
                connSection.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
            }

            // Save runs whether or not the section changed, writing the configuration back to the
            // executable's config file.
            config.Save();
        }

        /// <summary>
        /// Set the instrument which was selected in the setup.
        /// </summary>
        private void SetSelectedInstrument()
        {
            // The path is built from the current working directory, not from the executable's
            // location. If the installer is launched from another folder, the file appears missing
            // and both selection flags stay false.
            string configDataSetupXml = Path.Combine(Directory.GetCurrentDirectory(), @"..\Resources\SetupFile\ConfigDataSetup.xml");

            if (File.Exists(configDataSetupXml))
            {
                // A missing file skips selection without any error. A file that exists but is
                // malformed makes Load throw, and that exception escapes the constructor.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(configDataSetupXml);
                XmlNodeList nodes = xmlDoc.GetElementsByTagName("SoftwareName");
                if (nodes.Count >= 1)
                {
                    // Only the first SoftwareName element is read, and any later ones are ignored.
                    string softwareName = nodes[0].InnerText;
                    // The match is a case-insensitive substring test. A name containing
                    // "dravitec" wins even if it also contains "qiacubeht", and a name matching
                    // neither selects nothing.
                    if (softwareName.ToLower().Contains("dravitec"))
                    {
                        this.QGSelected = true;
                    }
                    else if (softwareName.ToLower().Contains("qiacubeht"))
                    {
                        this.QCHTSelected = true;
                    }
                }
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            // The null check covers the case where no handler is attached. Once the constructor
            // subscribes its handler, the event is not null unless that handler is removed.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// This event will occur when the viewmodel propertychanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region MainWindow ViewModel Control
        private void MainWindowViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Runs for every raised property notification, whichever property changed, including
            // IsOKEnabled itself.
            this.CanOKExecute();
        }
        #endregion

        #region Object Sorting Implementation

        private object thisLock = new object();

        #endregion
    }
}
