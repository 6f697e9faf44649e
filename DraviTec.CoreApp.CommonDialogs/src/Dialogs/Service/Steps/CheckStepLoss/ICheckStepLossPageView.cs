using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
    /// <summary>
    /// Interface for the CheckStepLossPageView.
    /// </summary>
    public interface ICheckStepLossPageView : IView
    {
    }
}
