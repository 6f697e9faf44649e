using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    /// <summary>
    /// Interface for the DailyCleaningPageViewModel.
    /// </summary>
    public interface IDailyCleaningPageViewModel : IFixedPageViewModel
    {
    }
}
