using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.TipRacks
{
    /// <summary>
    /// Interface for the TipRacksViewModel.
    /// </summary>
    public interface ITipRacksViewModel : IFlexiblePageViewModel
    {
    }
}
