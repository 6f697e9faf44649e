using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration
{
    /// <summary>
    /// Interface for the PipettorPositionView.
    /// </summary>
    public interface IPipettorPositionView : IView
    {
    }
}
