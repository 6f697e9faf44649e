namespace DraviTec.CoreApp.Controls
{
    using Unity;
    using Microsoft.Practices.Composite.Modularity;

    /// <summary>
    /// Defines the entry point for the DraviTec.CoreApp.Controls module.
    /// </summary>
    public class CoreAppControlsModule : IModule
	{
        #region Fields 

        /// <summary>
        /// Kept for registrations made in RegisterViewsAndServices, which currently registers
        /// nothing.
        /// </summary>
        private readonly IUnityContainer _container;

        #endregion

        #region Constructors 

		/// <summary>
		/// Initializes a new instance of the <see cref="CoreAppControlsModule"/> class.
		/// </summary>
		/// <param name="container">The unity container.</param>
		public CoreAppControlsModule(IUnityContainer container)
        {
            _container = container;
        }

		#endregion 

		#region Private Methods 

        void RegisterViewsAndServices()
        {
        }
        #endregion

        #region IModule Members 

		/// <summary>
		/// Initializes the module.
		/// </summary>
		public void Initialize()
        {
            // Initialize is the only caller, so registrations happen when the module loads rather
            // than when it is constructed.
            RegisterViewsAndServices();
        }
		#endregion
    }
}
