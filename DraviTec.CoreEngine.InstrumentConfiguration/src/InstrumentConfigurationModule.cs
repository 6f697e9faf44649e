using Unity;
using Unity.Lifetime;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.CoreEngine.Infrastructure.Interfaces;

namespace DraviTec.CoreEngine.InstrumentConfiguration
{
    /// <summary>
    /// Encapsulates the instrument configuration: calibration, labware management and maintenance
    /// as the application reaches them over WCF.
    /// </summary>
    public class InstrumentConfigurationModule : IModule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentConfigurationModule"/> class.
        /// </summary>
        /// <param name="container">The Unity container that hosts this module.</param>
        public InstrumentConfigurationModule(IUnityContainer container)
        {
            Container = container;
        }

        /// <summary>
        /// Gets or sets the container that manages this module.
        /// </summary>
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// Registers the instrument configuration manager behind a transparent proxy, so the
        /// policy-injection handlers (the calibration and instrument configuration call handlers)
        /// run around its tagged members.
        /// </summary>
        public void Initialize()
        {
            Container.RegisterType<IInstrumentConfigurationManager, InstrumentConfigurationManager>(
                new ContainerControlledLifetimeManager(),
                new Interceptor<TransparentProxyInterceptor>(),
                new InterceptionBehavior<PolicyInjectionBehavior>());
        }
    }
}
