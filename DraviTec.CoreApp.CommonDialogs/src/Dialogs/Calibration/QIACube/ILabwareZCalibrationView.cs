using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Interface for the LabwareZCalibrationView.
    /// </summary>
    public interface ILabwareZCalibrationView : IView
    {
    }
}
