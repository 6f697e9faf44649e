/*
 * WPF code-behind for a view that builds its XAML-defined content and, in a load handler, gives
 * keyboard focus to a focusable child found by a shared utility.
 */
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Interaction logic for RefillTipsForQIACubeView.xaml
    /// </summary>
    public partial class RefillTipsForQIACubeView : IRefillTipsForQIACubeView
    {
        public RefillTipsForQIACubeView()
        {
            // Builds the elements declared in the XAML, which must happen before any of them can
            // be reached.
            this.InitializeComponent();
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
