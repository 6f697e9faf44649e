using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Interface for the MovementViewModel.
    /// </summary>
    public interface IMovementViewModel : IFixedPageViewModel
    {
    }
}
