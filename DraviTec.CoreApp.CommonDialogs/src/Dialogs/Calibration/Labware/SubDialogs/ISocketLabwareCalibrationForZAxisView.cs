using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    /// <summary>
    /// Interface for the SocketLabwareCalibrationForZAxisView.
    /// </summary>
    public interface ISocketLabwareCalibrationForZAxisView : IView
    {
    }
}
