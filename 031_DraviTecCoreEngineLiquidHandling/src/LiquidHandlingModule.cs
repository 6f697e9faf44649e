namespace DraviTec.CoreEngine.LiquidHandling
{
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using Unity;
    using Unity.Lifetime;

    /// <summary>
    /// The liquid handling module: registers the liquid handler.
    /// </summary>
    public class LiquidHandlingModule : IModule
    {
        private readonly IUnityContainer container;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiquidHandlingModule"/> class.
        /// </summary>
        /// <param name="container">The container of the engine.</param>
        public LiquidHandlingModule(IUnityContainer container)
        {
            this.container = container;
        }

        /// <inheritdoc />
        public void Initialize()
        {
            this.container.RegisterType<ILiquidHandling, LiquidHandler>(new ContainerControlledLifetimeManager());
        }
    }
}
