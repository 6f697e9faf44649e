namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the CalibrateItemManagerViewModel: the dialog's region the wizard is shown in.
    /// </summary>
    public partial class CalibrateItemManagerView : QiaViewBase, ICalibrateItemManagerView
    {
        public CalibrateItemManagerView()
        {
            this.InitializeComponent();
        }
    }
}
