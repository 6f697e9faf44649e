using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck
{
    /// <summary>
    /// Interface for the ConnectionCheckPageView.
    /// </summary>
    public interface IConnectionCheckPageView : IView
    {
    }
}
