using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration
{
    /// <summary>
    /// Interface for the VolumeViewModel: the volume calibration page of the calibration wizard.
    /// </summary>
    public interface IVolumeViewModel : IFixedPageViewModel
    {
    }
}
