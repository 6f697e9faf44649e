using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.EmptyWasteBottle
{
    /// <summary>
    /// Interface for the EmptyWasteBottlePageViewModel.
    /// </summary>
    public interface IEmptyWasteBottlePageViewModel : IFixedPageViewModel
    {
    }
}
