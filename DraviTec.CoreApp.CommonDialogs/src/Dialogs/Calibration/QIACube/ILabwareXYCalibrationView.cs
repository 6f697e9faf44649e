using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Interface for the LabwareXYCalibrationView.
    /// </summary>
    public interface ILabwareXYCalibrationView : IView
    {
    }
}
