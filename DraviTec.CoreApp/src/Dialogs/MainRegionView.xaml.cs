/*
 * Code-behind for the main region view; the constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.Dialogs
{
	public partial class MainRegionView : QiaViewBase, IMainRegionView
	{
        public MainRegionView()
        {
            InitializeComponent();
        }        
	}
}
