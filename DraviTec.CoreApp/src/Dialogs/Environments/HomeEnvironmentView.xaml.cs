/*
 * Code-behind for the Home environment view. The constructor loads the layout declared in the
 * matching XAML via InitializeComponent, and nothing else is added here.
 */
using System.Windows;
using DraviTec.CoreApp.Resources;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using CommonServiceLocator;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Events;


namespace DraviTec.CoreApp.Dialogs.Environments
{
    /// <summary>
	/// Interaction logic for HomeEnvironmentView.xaml
	/// </summary>
	public partial class HomeEnvironmentView : QiaViewBase, IHomeEnvironmentView
    {
        public HomeEnvironmentView()
        {
            InitializeComponent();
        }
    }
}
