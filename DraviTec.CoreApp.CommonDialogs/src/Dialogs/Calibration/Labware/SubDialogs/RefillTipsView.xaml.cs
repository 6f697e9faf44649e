using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    /// <summary>
    /// Interaction logic for RefillTipsView.xaml: the view of the RefillTipsViewModel.
    /// </summary>
    public partial class RefillTipsView : QiaViewBase, IRefillTipsView
    {
        public RefillTipsView()
        {
            this.InitializeComponent();
        }
    }
}
