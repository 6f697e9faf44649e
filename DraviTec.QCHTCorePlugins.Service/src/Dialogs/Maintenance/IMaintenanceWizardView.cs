using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance
{
    /// <summary>
    /// Interface for the MaintenanceWizardView.
    /// </summary>
    public interface IMaintenanceWizardView : IView
    {
    }
}
