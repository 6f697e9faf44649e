namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the WorkListManagerViewModel: the dialog's region the wizard is shown in.
    /// </summary>
    public partial class WorkListManagerView : QiaViewBase, IWorkListManagerView
    {
        public WorkListManagerView()
        {
            this.InitializeComponent();
        }
    }
}
