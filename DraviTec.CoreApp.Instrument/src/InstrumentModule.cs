namespace DraviTec.CoreApp.Instrument
{
    using Microsoft.Practices.Composite.Modularity;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using Unity;

    /// <summary>
    /// Defines the entry point for the DraviTec.CoreApp.Instrument module: registers the cycler
    /// environment and the cycler status preview with their views.
    /// </summary>
    public class InstrumentModule : IModule
    {
        private readonly IUnityContainer container;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentModule"/> class.
        /// </summary>
        /// <param name="container">The unity container.</param>
        public InstrumentModule(IUnityContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        public void Initialize()
        {
            this.RegisterViewsAndServices();
        }

        private void RegisterViewsAndServices()
        {
            // The instrument environment registered by the shell's environment configuration.
            this.container.RegisterType<ICyclerEnvironmentViewModel, CyclerEnvironmentViewModel>();
            this.container.RegisterType<ICyclerEnvironmentView, CyclerEnvironmentView>();
            this.container.InjectAssociatedViewType<CyclerEnvironmentViewModel, CyclerEnvironmentView>();
            this.container.InjectAssociatedPreviewViewModelType<CyclerEnvironmentViewModel, CyclerStatusPreviewViewModel>();

            // The status preview the shell's cycler status view resolves on each activation.
            this.container.RegisterType<ICyclerStatusPreviewViewModel, CyclerStatusPreviewViewModel>();
            this.container.RegisterType<ICyclerStatusPreviewView, CyclerStatusPreviewView>();
            this.container.InjectAssociatedViewType<CyclerStatusPreviewViewModel, CyclerStatusPreviewView>();
        }
    }
}
