// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): ModuleManager.
using System;
using System.Globalization;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Logging;

namespace Microsoft.Practices.Composite.Modularity
{
    /// <summary>
    /// Initialises the catalog, then for each module in catalog order creates it through the
    /// service locator (so its constructor gets its dependencies) and calls Initialize.
    /// </summary>
    public class ModuleManager : IModuleManager
    {
        private readonly IModuleCatalog moduleCatalog;
        private readonly IServiceLocator serviceLocator;
        private readonly ILoggerFacade logger;

        public ModuleManager(IModuleCatalog moduleCatalog, IServiceLocator serviceLocator, ILoggerFacade logger)
        {
            if (moduleCatalog == null)
            {
                throw new ArgumentNullException("moduleCatalog");
            }

            if (serviceLocator == null)
            {
                throw new ArgumentNullException("serviceLocator");
            }

            this.moduleCatalog = moduleCatalog;
            this.serviceLocator = serviceLocator;
            // Unlike Prism, which throws on a null logger, this stub accepts one and then skips
            // logging.
            this.logger = logger;
        }

        public void Run()
        {
            moduleCatalog.Initialize();
            // Modules run in catalog order only, whereas Prism orders them by their dependencies
            // first.
            foreach (ModuleInfo moduleInfo in moduleCatalog.Modules)
            {
                Type moduleType = Type.GetType(moduleInfo.ModuleType, true);
                IModule module = (IModule)serviceLocator.GetInstance(moduleType);
                module.Initialize();
                if (logger != null)
                {
                    logger.Log(string.Format(CultureInfo.CurrentCulture, "Module {0} initialized.", moduleInfo.ModuleName), Category.Debug, Priority.Low);
                }
            }
        }
    }
}
