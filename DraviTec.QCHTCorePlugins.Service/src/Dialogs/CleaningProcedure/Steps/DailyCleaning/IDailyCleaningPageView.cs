using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    /// <summary>
    /// Interface for the DailyCleaningPageView.
    /// </summary>
    public interface IDailyCleaningPageView : IView
    {
    }
}
