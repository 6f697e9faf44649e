/*
 * A WPF calibration view that builds its XAML-defined content and, in its handler, moves keyboard
 * focus to a focusable child element.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// Interaction logic for LabwareXYCalibrationView.xaml
    /// </summary>
    public partial class LabwareXYCalibrationView : QiaViewBase, ILabwareXYCalibrationView
    {
        
        /// <summary>
        /// LabwareXYCalibrationView. 
        /// </summary>
        public LabwareXYCalibrationView()
        {
            // Builds the element tree from the XAML markup; the child lookup in the handler below
            // depends on this tree existing.
            InitializeComponent();
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to whichever child FindFocusableChild returns.
            this.FindFocusableChild().Focus();
        }
    }
}
