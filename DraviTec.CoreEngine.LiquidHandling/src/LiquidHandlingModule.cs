namespace DraviTec.CoreEngine.LiquidHandling
{
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using Unity;
    using Unity.Lifetime;

    /// <summary>
    /// The liquid handling module: registers the liquid handler and the extraction handler.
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

        /// <summary>
        /// Registers the liquid handler and the extraction handler it hands the vacuum station's
        /// steps to.
        /// </summary>
        public void Initialize()
        {
            this.container.RegisterType<ILiquidHandling, LiquidHandler>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IExtractionHandler, ExtractionHandler>(new ContainerControlledLifetimeManager());
        }
    }
}
