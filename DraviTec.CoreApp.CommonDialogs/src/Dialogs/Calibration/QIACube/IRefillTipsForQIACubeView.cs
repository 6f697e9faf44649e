using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Interface for the RefillTipsForQIACubeView.
    /// </summary>
    public interface IRefillTipsForQIACubeView : IView
    {
    }
}
