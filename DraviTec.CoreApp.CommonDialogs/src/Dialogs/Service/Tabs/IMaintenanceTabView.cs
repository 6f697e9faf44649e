using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the MaintenanceTabView.
    /// </summary>
    public interface IMaintenanceTabView : IView
    {
    }
}
