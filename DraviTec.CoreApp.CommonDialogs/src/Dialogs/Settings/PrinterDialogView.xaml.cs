/*
 * Code-behind for the printer dialog view; after loading its markup, its handler moves keyboard
 * focus to a focusable child that FocusUtilities locates within the view.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Settings
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// PrinterDialogView
    /// </summary>
    public partial class PrinterDialogView : QiaViewBase, IPrinterDialogView
    {
        public PrinterDialogView()
        {
            this.InitializeComponent();
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
