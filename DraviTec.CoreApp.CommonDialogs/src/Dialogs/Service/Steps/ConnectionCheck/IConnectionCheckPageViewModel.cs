using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck
{
    /// <summary>
    /// Interface for the ConnectionCheckPageViewModel.
    /// </summary>
    public interface IConnectionCheckPageViewModel : IFixedPageViewModel
    {
    }
}
