using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Interface for the TroubleshootingTestsViewModel.
    /// </summary>
    public interface ITroubleshootingTestsViewModel : IFixedPageViewModel
    {
    }
}
