using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Interface for the CalibrateItemManagerView.
    /// </summary>
    public interface ICalibrateItemManagerView : IView
    {
    }
}
