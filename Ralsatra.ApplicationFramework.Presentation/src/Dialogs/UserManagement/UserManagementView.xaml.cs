/*
 * Code-behind for the user management view: it builds the XAML-defined controls and handles a copy
 * command on a data grid. The command is always enabled, and running it puts selected cells of the
 * grid's current row on the clipboard as text.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Xceed.Wpf.DataGrid;
// ReSharper disable InconsistentNaming

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.UserManagement
{
    /// <summary>
    /// Interaction logic for UserManagementView.xaml
    /// </summary>
    public partial class UserManagementView : MitavikViewBase,IUserManagementView
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public UserManagementView()
        {
            // Builds the controls declared in the XAML; without this call the view stays empty.
            InitializeComponent();
        }
        /// <summary>
        /// User Management RegisteredUsersCopyCommand_CanExecute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RegisteredUsersCopyCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            // Setting ContinueRouting to false ends the CanExecute query here, so handlers further
            // up the tree cannot change the result.
            e.ContinueRouting = false;
        }
        /// <summary>
        /// User Management RegisteredUsersCopyCommandExecuted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RegisteredUsersCopyCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Copying happens only when the sender is a DataGridControl with a current item;
            // otherwise nothing is copied.
            DataGridControl dgCtrl = sender as DataGridControl;
            if (dgCtrl != null && dgCtrl.CurrentItem != null)
            {
                string copiedData=string.Empty;               
                // Column indexes 1 through 4 tell the utility which cells of the row to copy.
                List<int> col = new List<int>() { 1,2,3,4 };
                copiedData = DataGridCopyUtility.CopySingleSelectedRow(dgCtrl, col);
                // The last character of the utility's output is removed before the text goes on
                // the clipboard.
                System.Windows.Clipboard.SetText(copiedData.Remove(copiedData.Length - 1, 1));                     
            }
        }
    }
}
