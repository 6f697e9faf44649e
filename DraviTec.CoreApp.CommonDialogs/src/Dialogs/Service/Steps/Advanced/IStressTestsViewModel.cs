using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Interface for the StressTestsViewModel.
    /// </summary>
    public interface IStressTestsViewModel : IFixedPageViewModel
    {
    }
}
