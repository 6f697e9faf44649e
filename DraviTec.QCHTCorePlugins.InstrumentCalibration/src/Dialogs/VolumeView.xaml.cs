using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
    /// <summary>
    /// Interaction logic for VolumeView.xaml: the view of the volume calibration page.
    /// </summary>
    public partial class VolumeView : QiaViewBase, IVolumeView
    {
        public VolumeView()
        {
            this.InitializeComponent();
        }
    }
}
