/*
 * Service controller whose service call returns a new, empty PluginTO; the constructor only passes
 * the event aggregator and logger to ServiceBase.
 */
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.CoreApp.CommonDialogs.Home.TransferObject;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;

namespace DraviTec.CoreApp.CommonDialogs.Home.Services
{
    public class QGCorePluginsHomeController : ServiceBase, IQGCorePluginsHomeController
    {
        public QGCorePluginsHomeController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
             : base(eventAggregator, logger)
        {
        }

        [Tag("ServiceCall")]
        public PluginTO LoadAllPluginsTO()
        {
            // A new instance is created on every call, with nothing loaded into it.
            PluginTO pluginTO = new PluginTO();
            return pluginTO;
        }
    }
}
