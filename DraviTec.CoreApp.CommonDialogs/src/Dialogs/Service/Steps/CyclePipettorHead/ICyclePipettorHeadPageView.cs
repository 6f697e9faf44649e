using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead
{
    /// <summary>
    /// Interface for the CyclePipettorHeadPageView.
    /// </summary>
    public interface ICyclePipettorHeadPageView : IView
    {
    }
}
