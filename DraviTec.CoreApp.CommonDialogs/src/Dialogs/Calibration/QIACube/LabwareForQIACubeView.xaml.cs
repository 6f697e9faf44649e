/*
 * WPF view code-behind that builds its markup-defined content and, in its loaded handler, moves
 * keyboard focus to a focusable child element.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.Theme;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    public partial class LabwareForQIACubeView : QiaViewBase, ILabwareForQIACubeView
    {
        public LabwareForQIACubeView()
        {
            // Loads the compiled XAML; named elements and handlers exist only after this call.
            InitializeComponent();
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs after loading, when the visual tree is built.
            FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
