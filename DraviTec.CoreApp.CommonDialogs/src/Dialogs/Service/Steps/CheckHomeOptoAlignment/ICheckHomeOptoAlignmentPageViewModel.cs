using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
    /// <summary>
    /// Interface for the CheckHomeOptoAlignmentPageViewModel.
    /// </summary>
    public interface ICheckHomeOptoAlignmentPageViewModel : IFixedPageViewModel
    {
    }
}
