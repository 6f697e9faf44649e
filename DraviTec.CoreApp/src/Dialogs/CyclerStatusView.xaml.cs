/*
 * Code-behind for the cycler status XAML view; its constructor only loads the markup through
 * InitializeComponent.
 */
using Ralsatra.ApplicationFramework.Presentation.MVVM;


namespace DraviTec.CoreApp.Dialogs
{
    /// <summary>
    /// Interaction logic for CyclerStatusView.xaml
    /// </summary>
    public partial class CyclerStatusView : QiaViewBase, ICyclerStatusView
    {
        public CyclerStatusView()
        {
            InitializeComponent();
        }
    }
}
