/*
 * Code-behind for the start-run confirmation dialog view; the constructor loads its markup, and
 * the class implements IStartRunConfirmationDialogView.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.StartRunConfirmationDialog
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// StartRunConfirmationDialogView
    /// </summary>
    public partial class StartRunConfirmationDialogView : QiaViewBase, IStartRunConfirmationDialogView
    {
        public StartRunConfirmationDialogView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The handler moves keyboard focus to a focusable child that FocusUtilities locates within
        /// the dialog, so the keyboard works without a click.
        /// </summary>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
