namespace DraviTec.CoreApp.CommonDialogs.Home
{
    using System.Reflection;

    using Unity;

    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using DraviTec.CoreApp.CommonDialogs.Home.Dialogs;
    using DraviTec.CoreApp.CommonDialogs.Home.Dialogs.SubDialogs;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.ObjectModel.Plugin;

    /// <summary>
    /// The Home core plug-in: the page of the Home environment, which takes the first core plug-in
    /// offered in "Home". The plug-in catalog finds it beside the application, as the other plug-ins.
    /// </summary>
    public class HomeModule : PluginBase
    {
        private const string PluginName = "Home";

        private IUnityContainer container;

        public HomeModule(IUnityContainer container)
        {
            this.container = container;
            this.PluginKey = new CorePluginKey
            {
                Name = PluginName,
                Instrument = Instrument.QIAcubeHT
            };
            this.PluginAssembly = Assembly.GetAssembly(this.GetType());
            this.AvailableInEnvironments.Add("Home");
        }

        public override string Name
        {
            get { return PluginName; }
        }

        /// <summary>
        /// Registers the home page (the plug-in's view model) and its recent experiments and
        /// favourite templates in the child container, then adds the plug-in to the plug-in manager.
        /// </summary>
        public override void Initialize()
        {
            this.ChildContainer = this.container.CreateChildContainer();

            this.ChildContainer.RegisterType<IPluginViewModel, HomeViewModel>();
            this.ChildContainer.InjectAssociatedViewType<HomeViewModel, HomeView>();

            this.ChildContainer.RegisterType<IRecentExperimentsViewModel, RecentExperimentsViewModel>();
            this.ChildContainer.InjectAssociatedViewType<RecentExperimentsViewModel, RecentExperimentsView>();

            this.ChildContainer.RegisterType<IFavoriteTemplatesExperimentViewModel, FavoriteTemplatesExperimentViewModel>();
            this.ChildContainer.RegisterType<IFavoriteTemplatesExperimentView, FavoriteTemplatesExperimentView>();
            this.ChildContainer.InjectAssociatedViewType<FavoriteTemplatesExperimentViewModel, FavoriteTemplatesExperimentView>();

            this.container.Resolve<IPluginManager>().AddPlugin(this);
        }
    }
}
