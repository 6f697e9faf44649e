/*
 * Code-behind for the about dialog's XAML view; the constructor only loads the markup through
 * InitializeComponent, and the class exposes it as IAboutDialogView.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Ralsatra.ApplicationFramework.Presentation.MVVM;


namespace DraviTec.CoreApp.Dialogs.AboutDialog
{
    /// <summary>
    /// Interaction logic for AboutDialogView.xaml
    /// </summary>
    public partial class AboutDialogView : QiaViewBase, IAboutDialogView
    {
        public AboutDialogView()
        {
            InitializeComponent();
        }
    }
}
