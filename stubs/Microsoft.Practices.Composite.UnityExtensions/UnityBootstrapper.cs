// Stand-in for Prism 2 (Microsoft.Practices.Composite.UnityExtensions.dll): UnityBootstrapper,
// over a Unity 5 container.
using System;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Logging;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Composite.UnityExtensions
{
    /// <summary>
    /// Starts a composite application: creates the logger, the module catalog and the container,
    /// registers the framework services, creates the shell, and creates and initialises the
    /// modules of the catalog in order. Each step is virtual for the application to override.
    /// </summary>
    public abstract class UnityBootstrapper
    {
        protected IUnityContainer Container { get; private set; }

        protected ILoggerFacade Logger { get; private set; }

        protected IModuleCatalog ModuleCatalog { get; private set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            Logger = CreateLogger();
            if (Logger == null)
            {
                throw new InvalidOperationException("CreateLogger must return a logger.");
            }

            Logger.Log("Creating the module catalog.", Category.Debug, Priority.Low);
            ModuleCatalog = CreateModuleCatalog();
            if (ModuleCatalog == null)
            {
                throw new InvalidOperationException("CreateModuleCatalog must return a module catalog.");
            }

            ConfigureModuleCatalog();

            Logger.Log("Creating the Unity container.", Category.Debug, Priority.Low);
            Container = CreateContainer();
            if (Container == null)
            {
                throw new InvalidOperationException("CreateContainer must return a container.");
            }

            Logger.Log("Configuring the container.", Category.Debug, Priority.Low);
            ConfigureContainer();
            ConfigureServiceLocator();

            Logger.Log("Configuring regions.", Category.Debug, Priority.Low);
            ConfigureRegionAdapterMappings();

            Logger.Log("Creating the shell.", Category.Debug, Priority.Low);
            Shell = CreateShell();
            if (Shell != null)
            {
                AttachRegionManagerToShell();
                InitializeShell();
            }

            Logger.Log("Initializing the modules.", Category.Debug, Priority.Low);
            InitializeModules();
            Logger.Log("Bootstrapper sequence completed.", Category.Debug, Priority.Low);
        }

        protected virtual ILoggerFacade CreateLogger()
        {
            return new TraceLogger();
        }

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        /// <summary>
        /// Registers the logger, the catalog and the framework services (service locator, module
        /// manager, event aggregator), each only where the application has not registered its own,
        /// then the region services.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<ILoggerFacade>(Logger);
            Container.RegisterInstance<IModuleCatalog>(ModuleCatalog);
            RegisterTypeIfMissing(typeof(IServiceLocator), typeof(UnityServiceLocator), true);
            RegisterTypeIfMissing(typeof(IModuleManager), typeof(ModuleManager), true);
            RegisterTypeIfMissing(typeof(IEventAggregator), typeof(EventAggregator), true);
            ConfigureRegionServices();
        }

        /// <summary>Registers the region manager and its helpers (WPF types).</summary>
        protected virtual void ConfigureRegionServices()
        {
            RegisterTypeIfMissing(typeof(RegionAdapterMappings), typeof(RegionAdapterMappings), true);
            RegisterTypeIfMissing(typeof(IRegionManager), typeof(RegionManager), true);
            RegisterTypeIfMissing(typeof(IRegionBehaviorFactory), typeof(RegionBehaviorFactory), true);
        }

        protected virtual void ConfigureServiceLocator()
        {
            ServiceLocator.SetLocatorProvider(() => Container.Resolve<IServiceLocator>());
        }

        /// <summary>The region adapter mappings the regions are created with.</summary>
        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            return UnityContainerHelper.TryResolve<RegionAdapterMappings>(Container);
        }

        /// <summary>Gives the shell the application's region manager and creates its regions.</summary>
        protected virtual void AttachRegionManagerToShell()
        {
            RegionManager.SetRegionManager(Shell, Container.Resolve<IRegionManager>());
            RegionManager.UpdateRegions();
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        protected virtual void InitializeModules()
        {
            Container.Resolve<IModuleManager>().Run();
        }

        protected void RegisterTypeIfMissing(Type fromType, Type toType, bool registerAsSingleton)
        {
            if (Container.IsRegistered(fromType))
            {
                Logger.Log("Type " + fromType.Name + " is already registered; the registration is kept.", Category.Debug, Priority.Low);
                return;
            }

            if (registerAsSingleton)
            {
                Container.RegisterType(fromType, toType, new ContainerControlledLifetimeManager());
            }
            else
            {
                Container.RegisterType(fromType, toType);
            }
        }

        /// <summary>The logger used when the application brings none: writes to System.Diagnostics.Trace.</summary>
        private class TraceLogger : ILoggerFacade
        {
            public void Log(string message, Category category, Priority priority)
            {
                System.Diagnostics.Trace.WriteLine(category + " (" + priority + "): " + message);
            }
        }
    }
}
