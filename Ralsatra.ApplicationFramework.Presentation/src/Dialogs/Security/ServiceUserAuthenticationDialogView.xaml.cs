/*
 * Passes the PIN box contents and the Caps Lock state to the dialog's view model. It also reacts
 * to the view model's requests to clear the PIN box or to focus the layout root. The view model is
 * reached by casting the base ViewModel to its concrete type.
 */
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using System;
using System.Windows;
using System.Windows.Input;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    public partial class ServiceUserAuthenticationDialogView : MitavikViewBase, IServiceUserAuthenticationDialogView
    {
        public ServiceUserAuthenticationDialogView()
            : base()
        {
            InitializeComponent();
            // PreviewKeyDown fires for every key, not only Escape, before the key reaches the
            // focused control.
            this.PreviewKeyDown += HandleEsc;

            //Put Focus on PIN textbox - Issue when user reopens login dialog PIN box doesn't receive automatic focus.
            Loaded += delegate(object sender, RoutedEventArgs args) { txtPin.Focus(); };
        }

        #region Event Handlers

        //PIN textbox onchange event
        private void ServiceUserDialog_PINChanged(object sender, RoutedEventArgs e)
        {
            // These subscriptions are added on each PIN change; HandleEsc removes one clear-PIN
            // subscription per key press.
            LocalViewModel.ClearPinField += ServiceUserAuthenticationDialogView_ClearPINField;
            LocalViewModel.FocusWindow += FocusWindowHandler;
            // Console.CapsLock reads the current keyboard Caps Lock state.
            LocalViewModel.IsCapslockOn = Console.CapsLock;
            string password = txtPin.Password;
            // A null or empty password is stored as an empty string, so Pin is never null after
            // this handler.
            if (string.IsNullOrEmpty(password))
            {
                LocalViewModel.Pin = "";
            }
            else
                LocalViewModel.Pin = password;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            LocalViewModel.ClearPinField -= ServiceUserAuthenticationDialogView_ClearPINField;
        }

        private void ServiceUserAuthenticationDialogView_ClearPINField(object sender, EventArgs e)
        {
            txtPin.Clear();
        }

        private void FocusWindowHandler(object sender, EventArgs e)
        {
            ServiceUserAuthenticationDialogView_LayoutRoot.Focus();
        }

        private void ServiceUserAuthenticationDialogView_LayoutRoot_KeyDown(object sender, KeyEventArgs e)
        {
            // Refreshes the Caps Lock state on key presses on the layout root, so toggling Caps
            // Lock is reflected before the PIN changes.
            LocalViewModel.IsCapslockOn = Console.CapsLock;
        }

        #endregion Event Handlers

        #region Private Properties

        /// <summary>
        /// The cast throws InvalidCastException if ViewModel is another type, while a null
        /// ViewModel yields null.
        /// </summary>
        private ServiceUserAuthenticationDialogViewModel LocalViewModel
        {
            get
            {
                return (ServiceUserAuthenticationDialogViewModel)ViewModel;
            }
        }

        #endregion Private Properties
    }
}
