/*
 * WPF view code-behind that builds its XAML content and, once loaded, moves keyboard focus to a
 * focusable child element.
 */
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using System.Windows;

namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
	/// <summary>
	/// Interaction logic for TipRacksForQIACube.xaml
	/// </summary>
	public partial class TipRacksForQIACubeView : QiaViewBase, ITipRacksForQIACubeView
	{
		public TipRacksForQIACubeView()
		{
			InitializeComponent();
		}

		private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
		{
			// This runs on Loaded, after the visual tree exists, so that a child element can be
			// found to take focus.
			FocusUtilities.FindFocusableChild(this).Focus();
		}
	}
}
