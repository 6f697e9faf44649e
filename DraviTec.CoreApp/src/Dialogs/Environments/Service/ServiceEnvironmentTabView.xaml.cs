/*
 * Code-behind for the Service environment tab view. The constructor only loads the layout declared
 * in the matching XAML via InitializeComponent.
 */
using DraviTec.CoreApp.Resources;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using CommonServiceLocator;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;


namespace DraviTec.CoreApp.Dialogs.Environments.Service
{
	/// <summary>
	/// Interaction logic for ServiceEnvironmentTabView.xaml
	/// </summary>
	public partial class ServiceEnvironmentTabView : QiaViewBase, IServiceEnvironmentTabView
	{
		public ServiceEnvironmentTabView()
		{
			InitializeComponent();
		}
	}
}
