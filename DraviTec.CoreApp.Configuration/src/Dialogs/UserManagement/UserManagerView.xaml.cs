using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.Configuration.Dialogs.UserManagement
{
    /// <summary>
    /// Interaction logic for UserManagerView.xaml: the view hosts the region its view model fills.
    /// </summary>
    public partial class UserManagerView : QiaViewBase, IUserManagerView
    {
        public UserManagerView()
        {
            this.InitializeComponent();
        }
    }
}
