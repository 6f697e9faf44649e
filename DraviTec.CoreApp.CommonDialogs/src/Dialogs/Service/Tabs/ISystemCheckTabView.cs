using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the SystemCheckTabView.
    /// </summary>
    public interface ISystemCheckTabView : IView
    {
    }
}
