/*
 * Code-behind for the Experiments environment view. Its constructor only loads the layout declared
 * in the matching XAML through InitializeComponent, and the class adds no logic of its own.
 */
using System.Windows.Controls;
using DraviTec.CoreApp.Resources;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Internationalization;
using CommonServiceLocator;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;


namespace DraviTec.CoreApp.Dialogs.Environments.Experiments
{
	/// <summary>
	/// Interaction logic for ExperimentsEnvironmentView.xaml
	/// </summary>
	public partial class ExperimentsEnvironmentView : QiaViewBase, IExperimentsEnvironmentView
	{
		public ExperimentsEnvironmentView()
		{
			InitializeComponent();
		}
	}
}
