using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Home.Dialogs.SubDialogs
{
    /// <summary>
    /// Interface for the FavoriteTemplatesExperimentView.
    /// </summary>
    public interface IFavoriteTemplatesExperimentView : IView
    {
    }
}
