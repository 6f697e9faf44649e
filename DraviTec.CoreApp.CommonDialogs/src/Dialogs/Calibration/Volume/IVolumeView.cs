using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Volume
{
    /// <summary>
    /// Interface for the VolumeView.
    /// </summary>
    public interface IVolumeView : IView
    {
    }
}
