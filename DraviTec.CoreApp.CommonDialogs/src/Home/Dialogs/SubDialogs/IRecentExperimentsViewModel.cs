using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Home.Dialogs.SubDialogs
{
    /// <summary>
    /// Interface for the RecentExperimentsViewModel.
    /// </summary>
    public interface IRecentExperimentsViewModel : IViewModel
    {
    }
}
