using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.EmptyWasteBottle
{
    /// <summary>
    /// Interface for the EmptyWasteBottlePageView.
    /// </summary>
    public interface IEmptyWasteBottlePageView : IView
    {
    }
}
