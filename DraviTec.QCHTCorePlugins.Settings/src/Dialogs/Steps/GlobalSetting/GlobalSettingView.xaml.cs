namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.GlobalSetting
{
    /// <summary>
    /// Interaction logic for GlobalSettingView.xaml
    /// </summary>
    public partial class GlobalSettingView : IGlobalSettingView
    {
        public GlobalSettingView()
        {
            InitializeComponent();
        }
    }
}
