/*
 * Code-behind for the configuration environment XAML view; the constructor only loads its markup
 * through InitializeComponent.
 */
using Unity; using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Presentation.MVVM;


namespace DraviTec.CoreApp.Dialogs.Environments
{
    /// <summary>
    /// Interaction logic for ConfigEnvironmentView.xaml
    /// </summary>
    public partial class ConfigEnvironmentView : QiaViewBase, IConfigEnvironmentView
    {
        public ConfigEnvironmentView()
        {
            InitializeComponent();
        }
    }
}
