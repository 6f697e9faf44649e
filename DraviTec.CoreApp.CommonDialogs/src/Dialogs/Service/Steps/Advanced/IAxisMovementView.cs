using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Interface for the AxisMovementView.
    /// </summary>
    public interface IAxisMovementView : IView
    {
    }
}
