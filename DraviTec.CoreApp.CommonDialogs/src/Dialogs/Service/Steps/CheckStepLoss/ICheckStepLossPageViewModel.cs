using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
    /// <summary>
    /// Interface for the CheckStepLossPageViewModel.
    /// </summary>
    public interface ICheckStepLossPageViewModel : IFixedPageViewModel
    {
    }
}
