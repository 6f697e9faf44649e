using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the AdvancedTabViewModel.
    /// </summary>
    public interface IAdvancedTabViewModel : IViewModel
    {
    }
}
