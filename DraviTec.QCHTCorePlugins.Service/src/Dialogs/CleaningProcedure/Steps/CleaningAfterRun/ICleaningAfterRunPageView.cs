using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.CleaningAfterRun
{
    /// <summary>
    /// Interface for the CleaningAfterRunPageView.
    /// </summary>
    public interface ICleaningAfterRunPageView : IView
    {
    }
}
