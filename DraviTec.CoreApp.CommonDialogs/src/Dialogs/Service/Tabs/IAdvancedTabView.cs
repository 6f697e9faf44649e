using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the AdvancedTabView.
    /// </summary>
    public interface IAdvancedTabView : IView
    {
    }
}
