using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.CleaningAfterRun
{
    /// <summary>
    /// Interface for the CleaningAfterRunPageViewModel.
    /// </summary>
    public interface ICleaningAfterRunPageViewModel : IFixedPageViewModel
    {
    }
}
