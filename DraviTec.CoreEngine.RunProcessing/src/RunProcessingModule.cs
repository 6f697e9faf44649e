namespace DraviTec.CoreEngine.RunProcessing
{
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using Unity;
    using Unity.Lifetime;

    /// <summary>
    /// The run processing module: registers the run processing and the run script generator.
    /// </summary>
    public class RunProcessingModule : IModule
    {
        private readonly IUnityContainer container;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunProcessingModule"/> class.
        /// </summary>
        /// <param name="container">The container of the engine.</param>
        public RunProcessingModule(IUnityContainer container)
        {
            this.container = container;
        }

        /// <inheritdoc />
        public void Initialize()
        {
            this.container.RegisterType<IRunScriptGenerator, RunScriptGenerator>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IRunProcessing, RunProcessor>(new ContainerControlledLifetimeManager());
        }
    }
}
