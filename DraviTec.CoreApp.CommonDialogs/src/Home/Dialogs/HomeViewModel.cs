/*
 * Builds the home page as a composite view model whose two regions each hold a child view model
 * resolved from the Unity container.
 */
namespace DraviTec.CoreApp.CommonDialogs.Home.Dialogs
{
    using Unity;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.CommonDialogs.Home.Dialogs.SubDialogs;
    using DraviTec.CoreApp.CommonDialogs.Resources;
    using DraviTec.CoreApp.Infrastructure.Interfaces;

    /// <summary>
    /// The home page: the user's recent experiments and favourite templates, each in its region.
    /// </summary>
    public class HomeViewModel : CompositeViewModelBase, IPluginViewModel
    {
        /// <summary>
        /// Public, so other code can name the same region the child view model was filed under.
        /// </summary>
        public const string RecentExperimentsRegion = "RecentExperimentsRegion";

        public const string FavoriteTemplatesRegion = "FavoriteTemplatesRegion";

        public HomeViewModel(IUnityContainer container)
            : base(container)
        {
            // Localized from Labels and read once, at construction.
            DisplayName = Labels.HomeEnvironment_ViewModel_DisplayName_lbl;
        }

        protected override void RegisterChildViewModels()
        {
            // Each child is resolved by interface, so the concrete type comes from whatever
            // registration the container holds.
            AddChildViewModel(RecentExperimentsRegion, Container.Resolve<IRecentExperimentsViewModel>());
            AddChildViewModel(FavoriteTemplatesRegion, Container.Resolve<IFavoriteTemplatesExperimentViewModel>());
        }
    }
}
