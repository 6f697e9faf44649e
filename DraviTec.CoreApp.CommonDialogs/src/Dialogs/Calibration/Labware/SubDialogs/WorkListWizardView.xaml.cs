using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    /// <summary>
    /// Interaction logic for WorkListWizardView.xaml: the view of the WorkListWizardViewModel.
    /// </summary>
    public partial class WorkListWizardView : QiaViewBase, IWorkListWizardView
    {
        public WorkListWizardView()
        {
            this.InitializeComponent();
        }
    }
}
