using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Volume
{
    /// <summary>
    /// The view of the VolumeViewModel. The first commit holds no layout (XAML) for it, so the view
    /// is the plain view base: it shows its view model through the base's data context only.
    /// </summary>
    public class VolumeView : QiaViewBase, IVolumeView
    {
    }
}
