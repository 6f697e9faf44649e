using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    /// <summary>
    /// Interface for the SocketLabwareCalibrationView.
    /// </summary>
    public interface ISocketLabwareCalibrationView : IView
    {
    }
}
