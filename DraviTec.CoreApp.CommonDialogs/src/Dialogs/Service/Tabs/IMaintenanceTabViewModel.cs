using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the MaintenanceTabViewModel.
    /// </summary>
    public interface IMaintenanceTabViewModel : IViewModel
    {
    }
}
