namespace DraviTec.CoreEngine.RobotControl
{
    using Unity; using Unity.Lifetime;
    using Microsoft.Practices.Unity.InterceptionExtension;

    using CoreEngine.Infrastructure.Interfaces;

    /// <summary>
    /// Represents a module to register RobotControlManger type.
    /// </summary>
    public class RobotControlModule : IModule
    {
        /// <summary>
        /// Holds the container instance
        /// </summary>
        private IUnityContainer container;

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotControlModule"/> class.
        /// </summary>
        /// <param name="container">The unity container instance.</param>
        public RobotControlModule(IUnityContainer container)
        {
            // The container is stored through the property setter, which only assigns the field.
            this.Container = container;
        }

        /// <summary>
        /// Gets or sets an instance of the unity container.
        /// </summary>
        public IUnityContainer Container
        {
            get
            {
                return this.container;
            }

            set
            {
                this.container = value;
            }
        }

        /// <summary>
        /// This method will be called at time of initializing the module.
        /// </summary>
        public void Initialize()
        {
            // Container-controlled lifetime makes one shared manager, wrapped in a transparent
            // proxy so policy injection applies to its calls.
            this.Container.RegisterType<IRobotControlManager, RobotControlManager>(
                new ContainerControlledLifetimeManager(),
                new Interceptor<TransparentProxyInterceptor>(),
                new InterceptionBehavior<PolicyInjectionBehavior>());

            this.Container.RegisterType<ISerialPortSearch, FastSerialPortSearch>(
                new ContainerControlledLifetimeManager(),
                new Interceptor<TransparentProxyInterceptor>(),
                new InterceptionBehavior<PolicyInjectionBehavior>());

            // The two serial implementations are registered under names, so callers must resolve
            // the real port or the simulator by name.
            this.Container.RegisterType<ISerialCommunication, SerialCommunication>("SerialCommunication",
                new ContainerControlledLifetimeManager(),
                new Interceptor<TransparentProxyInterceptor>(),
                new InterceptionBehavior<PolicyInjectionBehavior>());

            // The simulator is a singleton but gets no interception, unlike the other
            // registrations.
            this.Container.RegisterType<ISerialCommunication, RobotSimulator>("RobotSimulator",
                new ContainerControlledLifetimeManager());
        }
    }
}
