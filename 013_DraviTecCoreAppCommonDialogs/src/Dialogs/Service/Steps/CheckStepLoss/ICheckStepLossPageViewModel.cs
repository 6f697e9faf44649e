using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
    /// <summary>
    /// Interface for the CheckStepLossPageViewModel.
    /// </summary>
    public interface ICheckStepLossPageViewModel : IViewModel
    {
    }
}
