using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Home.Dialogs.SubDialogs
{
    /// <summary>
    /// Interface for the FavoriteTemplatesExperimentViewModel.
    /// </summary>
    public interface IFavoriteTemplatesExperimentViewModel : IViewModel
    {
    }
}
