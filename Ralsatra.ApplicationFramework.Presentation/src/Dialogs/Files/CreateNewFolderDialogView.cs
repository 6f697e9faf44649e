/*
 * Builds the new-folder dialog in code: a name text box and OK and Cancel buttons. Both buttons
 * bind to one CloseCommand and differ only in the MessageBoxResult they pass, which decides
 * between creating the folder and just closing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// The view of <see cref="CreateNewFolderDialogViewModel"/>: the folder name, OK and Cancel.
    /// </summary>
    public class CreateNewFolderDialogView : QiaViewBase, ICreateNewFolderDialogView
    {
        public CreateNewFolderDialogView()
        {
            var folderName = new TextBox();
            // PropertyChanged pushes every keystroke to FolderNameContext.FolderName instead of
            // waiting for the text box to lose focus.
            folderName.SetBinding(TextBox.TextProperty, new Binding("FolderNameContext.FolderName") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            var okButton = new Button { Content = "OK", CommandParameter = MessageBoxResult.OK };
            okButton.SetBinding(Button.CommandProperty, new Binding("CloseCommand"));
            var cancelButton = new Button { Content = "Cancel", CommandParameter = MessageBoxResult.Cancel };
            cancelButton.SetBinding(Button.CommandProperty, new Binding("CloseCommand"));
            var panel = new StackPanel();
            panel.Children.Add(folderName);
            panel.Children.Add(okButton);
            panel.Children.Add(cancelButton);
            this.Content = panel;
        }
    }
}
