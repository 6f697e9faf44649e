using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.Configuration.Dialogs.Settings
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml: the view hosts the region its view model fills.
    /// </summary>
    public partial class SettingsView : QiaViewBase, ISettingsView
    {
        public SettingsView()
        {
            this.InitializeComponent();
        }
    }
}
