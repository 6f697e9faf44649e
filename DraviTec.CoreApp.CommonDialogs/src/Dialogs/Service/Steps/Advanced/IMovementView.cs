using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Interface for the MovementView.
    /// </summary>
    public interface IMovementView : IView
    {
    }
}
