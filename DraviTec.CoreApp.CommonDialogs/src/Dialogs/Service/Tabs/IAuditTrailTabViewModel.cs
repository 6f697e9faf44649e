using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the AuditTrailTabViewModel.
    /// </summary>
    public interface IAuditTrailTabViewModel : IViewModel
    {
    }
}
