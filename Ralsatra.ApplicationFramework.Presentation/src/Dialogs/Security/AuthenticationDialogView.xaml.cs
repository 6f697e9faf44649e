using System;
using System.Windows;
using System.Windows.Input;
using Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// Interaction logic for AuthenticationDialogView.xaml
    /// </summary>
    public partial class AuthenticationDialogView : IAuthenticationDialogView
    {
        public AuthenticationDialogView()
        {
            this.InitializeComponent();
            // Focus is moved only after loading, because the text box cannot take focus before it
            // is in the visual tree.
            Loaded += (sender, args) => txtUserName.Focus();
        }

        protected override void OnAddAllViewModelHandlers(MVVM.IViewModel newViewModel)
        {
            base.OnAddAllViewModelHandlers(newViewModel);
            // These subscriptions must mirror the removals below, or an old view model would keep
            // this view alive and keep clearing its password box.
            LocalViewModel.ClearPasswordField += AuthenticationDialogView_ClearPasswordField;
            LocalViewModel.FocusWindow += FocusWindowHandler;
            // Caps lock is read once when the view model is attached so the warning is right
            // before the first key press.
            LocalViewModel.IsCapslockOn = Console.CapsLock;
        }

        protected override void OnReleaseAllViewModelHandlers(MVVM.IViewModel oldViewModel)
        {
            base.OnReleaseAllViewModelHandlers(oldViewModel);
            LocalViewModel.ClearPasswordField -= AuthenticationDialogView_ClearPasswordField;
            LocalViewModel.FocusWindow -= FocusWindowHandler;
        }

        /// <summary>
        /// Remove ClearPasswordField.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void AuthenticationDialogView_ClearPasswordField(object sender, EventArgs e)
        {
            this.txtPasswd.Clear();
        }

        /// <summary>
        /// Sets the focus to the window.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">Event data for this event.</param>
        private void FocusWindowHandler(object sender, EventArgs e)
        {
            this.AuthenticationDialogView_LayoutRoot.Focus();
        }

        /// <summary>
        /// Handles the Click event of the Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        /// <remarks>Here we are binding the PasswordBox to the ViewModel due to requirement for securing password in memory</remarks>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The PasswordBox has no bindable password, so its text is copied into the view model
            // on click; this handler is wired in XAML before the OK command and runs ahead of it.
            string passwordtext = txtPasswd.Password;
            // An empty box yields a null Password rather than a wrapper around an empty string.
            if (string.IsNullOrEmpty(passwordtext))
            {
                ((AuthenticationDialogViewModelBase)ViewModel).Password = null;
            }
            else
            {
                ((AuthenticationDialogViewModelBase)ViewModel).Password = new PasswordWrapper(passwordtext);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the AuthenticationDialogView_LayoutRoot control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void AuthenticationDialogView_LayoutRoot_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed inside the layout root refreshes the caps lock warning, including
            // the caps lock key itself.
            LocalViewModel.IsCapslockOn = Console.CapsLock;
        }

        private AuthenticationDialogViewModel LocalViewModel
        {
            // The cast throws if the attached view model is not an AuthenticationDialogViewModel.
            get { return (AuthenticationDialogViewModel)ViewModel; }
        }
    }
}
