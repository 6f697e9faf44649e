/*
 * Code-behind for the advanced service tab: it only builds its XAML content in the constructor and
 * exposes the view as IAdvancedTabView, with no logic of its own.
 */
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interaction logic for AdvancedTabView.xaml
    /// </summary>
    public partial class AdvancedTabView : MitavikViewBase, IAdvancedTabView
    {
        #region ctor

        public AdvancedTabView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
