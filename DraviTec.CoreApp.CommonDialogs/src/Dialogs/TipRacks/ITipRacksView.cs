using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.TipRacks
{
    /// <summary>
    /// Interface for the TipRacksView.
    /// </summary>
    public interface ITipRacksView : IView
    {
    }
}
