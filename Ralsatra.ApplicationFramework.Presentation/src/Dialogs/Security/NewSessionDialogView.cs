/*
 * Builds the new-session form in code: information text, user name box, password box, OK and
 * Cancel. The user name is bound to the view model, and the password box handler copies the
 * password into a NewSessionDialogViewModel with a flag telling whether any text is present.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// The view of <see cref="NewSessionDialogViewModel"/>: user name, password and the new
    /// session command. The password box cannot be bound, so its text is copied into the view
    /// model as it changes.
    /// </summary>
    public class NewSessionDialogView : QiaViewBase, INewSessionDialogView
    {
        private readonly PasswordBox passwordBox = new PasswordBox();

        public NewSessionDialogView()
        {
            var information = new TextBlock();
            information.SetBinding(TextBlock.TextProperty, new Binding("DialogInformationText"));
            var userName = new TextBox();
            // PropertyChanged pushes every keystroke to UserName instead of waiting for the box to
            // lose focus.
            userName.SetBinding(TextBox.TextProperty, new Binding("UserName") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            this.passwordBox.PasswordChanged += this.PasswordBox_PasswordChanged;
            var okButton = new Button { Content = "OK" };
            okButton.SetBinding(Button.CommandProperty, new Binding("NewSessionCommand"));
            var cancelButton = new Button { Content = "Cancel", CommandParameter = MessageBoxResult.Cancel };
            cancelButton.SetBinding(Button.CommandProperty, new Binding("CloseCommand"));
            var panel = new StackPanel();
            panel.Children.Add(information);
            panel.Children.Add(userName);
            panel.Children.Add(this.passwordBox);
            panel.Children.Add(okButton);
            panel.Children.Add(cancelButton);
            this.Content = panel;
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // With no NewSessionDialogViewModel as view model, the change is ignored.
            var viewModel = this.ViewModel as NewSessionDialogViewModel;
            if (viewModel != null)
            {
                // An empty box gives null rather than an empty wrapper; "abc" gives a new
                // PasswordWrapper holding "abc".
                viewModel.Password = string.IsNullOrEmpty(this.passwordBox.Password) ? null : new PasswordWrapper(this.passwordBox.Password);
                // True for any text; deleting the last character sets it back to false.
                viewModel.PasswordChanged = this.passwordBox.Password.Length > 0;
            }
        }
    }
}
