namespace DraviTec.CoreApp.CommonDialogs.Home.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the HomeViewModel: the regions of the recent experiments and favourite templates.
    /// </summary>
    public partial class HomeView : QiaViewBase
    {
        public HomeView()
        {
            this.InitializeComponent();
        }
    }
}
