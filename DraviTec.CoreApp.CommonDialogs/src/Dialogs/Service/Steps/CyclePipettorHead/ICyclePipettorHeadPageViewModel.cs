using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead
{
    /// <summary>
    /// Interface for the CyclePipettorHeadPageViewModel.
    /// </summary>
    public interface ICyclePipettorHeadPageViewModel : IFixedPageViewModel
    {
    }
}
