/*
 * Builds the change-password form in code as one StackPanel: caption, old, new and confirmation
 * password boxes, the error list, OK and Cancel. Text and command bindings resolve against the
 * view's data context, while each password box pushes its text into a ChangePasswordViewModel
 * through Apply on every change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// The view of <see cref="ChangePasswordViewModel"/>: old password (when asked), new
    /// password and its confirmation, and the change command. The password boxes cannot be
    /// bound, so their text is copied into the view model as it changes.
    /// </summary>
    public class ChangePasswordView : QiaViewBase, IChangePasswordView
    {
        private readonly PasswordBox oldPassword = new PasswordBox();
        private readonly PasswordBox newPassword = new PasswordBox();
        private readonly PasswordBox newPasswordConfirmation = new PasswordBox();

        public ChangePasswordView()
        {
            var caption = new TextBlock();
            caption.SetBinding(TextBlock.TextProperty, new Binding("Caption"));
            // The old password box takes input only while the view model's ShowOldPassword is
            // true.
            this.oldPassword.SetBinding(UIElement.IsEnabledProperty, new Binding("ShowOldPassword"));
            // Fires on each keystroke, so the view model always holds the box's current text.
            this.oldPassword.PasswordChanged += (sender, args) => this.Apply(vm => vm.OldPassword = this.oldPassword.Password);
            this.newPassword.PasswordChanged += (sender, args) => this.Apply(vm => vm.NewPassword = this.newPassword.Password);
            this.newPasswordConfirmation.PasswordChanged += (sender, args) => this.Apply(vm => vm.NewPasswordConfirmation = this.newPasswordConfirmation.Password);
            var errors = new ItemsControl();
            errors.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ErrorMessages"));
            var okButton = new Button { Content = "OK" };
            okButton.SetBinding(Button.CommandProperty, new Binding("ChangePasswordCommand"));
            // Cancel hands MessageBoxResult.Cancel to CloseCommand as its parameter; OK uses
            // ChangePasswordCommand with no parameter.
            var cancelButton = new Button { Content = "Cancel", CommandParameter = MessageBoxResult.Cancel };
            cancelButton.SetBinding(Button.CommandProperty, new Binding("CloseCommand"));
            var panel = new StackPanel();
            // The order of adding sets the top-to-bottom order on screen.
            panel.Children.Add(caption);
            panel.Children.Add(this.oldPassword);
            panel.Children.Add(this.newPassword);
            panel.Children.Add(this.newPasswordConfirmation);
            panel.Children.Add(errors);
            panel.Children.Add(okButton);
            panel.Children.Add(cancelButton);
            this.Content = panel;
        }

        /// <summary>
        /// Runs the update only when the view model is a ChangePasswordViewModel; while it is null
        /// or of another type, typed text is not copied anywhere.
        /// </summary>
        private void Apply(System.Action<ChangePasswordViewModel> update)
        {
            var viewModel = this.ViewModel as ChangePasswordViewModel;
            if (viewModel != null)
            {
                update(viewModel);
            }
        }
    }
}
