/*
 * Code-behind for the run message help dialog: it builds the XAML-defined content and, once
 * loaded, gives keyboard focus to a child found by FocusUtilities.
 */
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunMessageDialog
{
    /// <summary>
    /// Interaction logic for RunMessageHelpDialogView.xaml
    /// </summary>
    public partial class RunMessageHelpDialogView : QiaViewBase, IRunMessageHelpDialogView
    {
        #region Construction

        public RunMessageHelpDialogView()
        {
            InitializeComponent();
        }

        #endregion Construction

        #region QiaViewBase_Loaded

        /// <summary>
        /// Runs on load and focuses whatever child FocusUtilities.FindFocusableChild returns.
        /// </summary>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            FocusUtilities.FindFocusableChild(this).Focus();
        }

        #endregion QiaViewBase_Loaded
    }
}
