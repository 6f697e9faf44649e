using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Interaction logic for CalibrateItemWizardView.xaml: the view of the CalibrateItemWizardViewModel.
    /// </summary>
    public partial class CalibrateItemWizardView : QiaViewBase, ICalibrateItemWizardView
    {
        public CalibrateItemWizardView()
        {
            this.InitializeComponent();
        }
    }
}
