namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view model of the maintenance wizard of a service plug-in, shown in its tab of the service environment.
    /// </summary>
    public interface IMaintenanceWizardViewModel : IViewModel
    {
    }
}
