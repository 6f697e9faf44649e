namespace DraviTec.CoreApp.Infrastructure
{
    using Unity;

    /// <summary>
    /// Base of the application's modules: a module is created with the container it registers
    /// its types in.
    /// </summary>
    public abstract class ModuleBase
    {
        protected ModuleBase(IUnityContainer container)
        {
            this.Container = container;
        }

        /// <summary>Gets the container the module registers its types in.</summary>
        protected IUnityContainer Container { get; private set; }
    }
}
