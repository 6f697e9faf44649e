using Unity;
using Unity.Lifetime;
using DraviTec.CoreEngine.Infrastructure.Interfaces;

namespace DraviTec.CoreEngine.Monitoring
{
    /// <summary>
    /// Encapsulates the monitoring functionality: the manager itself is created and registered by the
    /// bootstrapper (it needs the logger before the modules run); this module registers the service
    /// that hands the manager the callback channel of the calling client.
    /// </summary>
    public class MonitoringModule : IModule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoringModule"/> class.
        /// </summary>
        /// <param name="container">The Unity container that hosts this module.</param>
        public MonitoringModule(IUnityContainer container)
        {
            Container = container;
        }

        /// <summary>
        /// Gets or sets the container that manages this module.
        /// </summary>
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// Registers the operation context service.
        /// </summary>
        public void Initialize()
        {
            Container.RegisterType<IOperationContextService, OperationContextService>(new ContainerControlledLifetimeManager());
        }
    }
}
