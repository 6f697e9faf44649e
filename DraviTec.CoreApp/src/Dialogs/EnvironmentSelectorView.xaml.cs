/*
 * Code-behind for the environment selector view, which picks its logo from configuration. After
 * InitializeComponent, the constructor reads the UICulture app setting. Exactly "zh-CN" selects
 * the logo with width 140, and any other value or a missing key selects the one with width 80.
 */
using System;
using System.Configuration;
using System.Windows;
using System.Windows.Media.Imaging;
using Ralsatra.ApplicationFramework.Presentation.MVVM;


namespace DraviTec.CoreApp.Dialogs
{
    /// <summary>
    /// Interaction logic for EnvironmentSelectorView.xaml
    /// </summary>
    public partial class EnvironmentSelectorView : QiaViewBase, IEnvironmentSelectorView
    {
        private static readonly Uri dalvitoIconUri = new Uri("pack://application:,,,/OBRIRIA.CoreApp;component/Resources/Icons/Environments/SolleLor-logo_B140H69.png");
        private static readonly Uri ralsatraIconUri = new Uri("pack://application:,,,/OBRIRIA.CoreApp;component/Resources/Icons/Environments/ralsatra_logo_B80H69.png");

        public EnvironmentSelectorView()
        {
            // This call must come first, because it creates the named environmentLogo element that
            // the branches below set.
            InitializeComponent();
            if (ConfigurationManager.AppSettings["UICulture"] == "zh-CN")
            {
                environmentLogo.Width = 140;
                environmentLogo.Source = new BitmapImage(dalvitoIconUri);
            }
            else
            {
                environmentLogo.Width = 80;
                environmentLogo.Source = new BitmapImage(ralsatraIconUri);
            }
        }

    }
}
