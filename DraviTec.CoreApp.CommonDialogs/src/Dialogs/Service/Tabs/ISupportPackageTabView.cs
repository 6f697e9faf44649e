using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the SupportPackageTabView.
    /// </summary>
    public interface ISupportPackageTabView : IView
    {
    }
}
