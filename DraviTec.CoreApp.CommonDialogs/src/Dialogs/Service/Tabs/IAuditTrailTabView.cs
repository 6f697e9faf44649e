using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the AuditTrailTabView.
    /// </summary>
    public interface IAuditTrailTabView : IView
    {
    }
}
