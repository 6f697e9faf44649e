using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.UserManagement
{
    
    public partial class EditUserView : MitavikViewBase, IEditUserView
    {
        SolidColorBrush brushInValid;
        
        private bool passwordChanged;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public EditUserView()
        {
            this.InitializeComponent();

            // Throws if the resource cannot be found, so the view needs this brush in scope when
            // it is constructed.
            this.brushInValid = (SolidColorBrush)this.FindResource("RalsatraValidationErrorBrush");
        }

        #endregion

        /// <summary>
        /// The View's underlying typed view model.
        /// </summary>
        private EditUserViewModel LocalViewModel
        {
            get
            {
                return (EditUserViewModel)ViewModel;
            }
        }

        #region Implementation of IEditUserView

        /// <summary>
        /// Handles the Loaded event of the EditUserView_LayoutRoot control. It sets password boxes as empty
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void EditUserView_LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {         
            EditUserViewModel viewModel = ViewModel as EditUserViewModel;
            if (viewModel != null)
            {
                // A new user starts with empty passwords; an existing user gets a fixed mask in
                // both boxes and the view model so the stored password is never shown.
                if (viewModel.IsNewDialog)
                {
                    this.txtNewPassword.Password = string.Empty;
                    viewModel.NewPassword = new PasswordWrapper();
                    viewModel.ConfirmPassword = new PasswordWrapper();
                    viewModel.UpdatePasswordProperties();
                }
                else
                {
                    // Resetting the flag means the first change event after wiring is reported to
                    // the view model as not yet changed.
                    this.passwordChanged = false; // We do not need error and/or warning check so we set this to false.
                    this.txtNewPassword.Password = "********";
                    this.passwordChanged = false; // We do not need error and/or warning check so we set this to false.
                    this.txtConfirmPassword.Password = "********";
                    viewModel.NewPassword = new PasswordWrapper("********");
                    viewModel.ConfirmPassword = new PasswordWrapper("********");
                }
            }

            // Handlers are attached only after the boxes are filled, so setting the initial or
            // masked text does not run validation. Each Loaded event attaches them again.
            this.txtNewPassword.PasswordChanged += this.TxtNewPassword_PasswordChanged;
            this.txtConfirmPassword.PasswordChanged += this.TxtConfirmPassword_PasswordChanged;
        }

        /// <summary>
        /// Handles the GotFocus event of the TxtNewPassword control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TxtNewPassword_LostFocus(object sender, RoutedEventArgs e)
        {
            EditUserViewModel viewModel = ViewModel as EditUserViewModel;

            // Entering the new-password box clears both boxes, so a masked value is never kept and
            // the confirmation must be typed again. The XAML wires this to GotFocus despite the
            // name.
            this.txtNewPassword.Password = string.Empty;
            this.txtConfirmPassword.Password = string.Empty;
            // viewModel comes from an "as" cast with no null check, so this throws if the view
            // model is not an EditUserViewModel.
            viewModel.UpdatePasswordProperties();
        }

        /// <summary>
        /// Handles the GotFocus event of the TxtConfirmPassword control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TxtConfirmPassword_LostFocus(object sender, RoutedEventArgs e)
        {
            EditUserViewModel viewModel = ViewModel as EditUserViewModel;
            // Only the confirmation is cleared here; the new password is kept.
            this.txtConfirmPassword.Password = string.Empty;
            viewModel.UpdatePasswordProperties();
        }

        private void TxtNewPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (null == ViewModel)
            {
                return;
            }
            EditUserViewModel viewModel = (EditUserViewModel)ViewModel;
            viewModel.NewPassword = new PasswordWrapper(txtNewPassword.Password);
            // Passes the flag value from before this event, then sets it; the first change after
            // loading is checked with PasswordChanged false, and every later change with true.
            viewModel.PasswordChanged = passwordChanged;
            viewModel.CheckErrorsAndWarnings();
            passwordChanged = true;
        }

        private void TxtConfirmPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (null == ViewModel)
            {
                return;
            }
            EditUserViewModel viewModel = (EditUserViewModel)ViewModel;
            viewModel.ConfirmPassword = new PasswordWrapper(this.txtConfirmPassword.Password);
            viewModel.PasswordChanged = passwordChanged;
            viewModel.CheckErrorsAndWarnings();
            passwordChanged = true;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Overridden to make sure the necessary event-handlers are wired up,
        /// whenever a new ViewModel has been assigned to the View.
        /// </summary>
        /// <param name="newViewModel"></param>
        protected override void OnAddAllViewModelHandlers(IViewModel newViewModel)
        {
            base.OnAddAllViewModelHandlers(newViewModel);

            LocalViewModel.FocusWindow += this.FocusWindowHandler;
            // Reads the caps-lock state when the view model is attached, so the warning is correct
            // before any key is pressed.
            this.LocalViewModel.IsCapsLocked = Console.CapsLock;
        }

        #endregion

        private void FocusWindowHandler(object sender, EventArgs e)
        {
            this.EditUserView_LayoutRoot.Focus();
        }

        private void EditUserView_LayoutRoot_KeyDown(object sender, KeyEventArgs e)
        {
            // Caps lock is polled on every key press inside the layout root, so toggling it
            // updates the warning immediately.
            this.LocalViewModel.IsCapsLocked = Console.CapsLock;
        }

        /// <summary>
        /// Handles User Name textbox event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (null == ViewModel)
            {
                return;
            }
            EditUserViewModel viewModel = (EditUserViewModel)ViewModel;
            // Editing the user name refreshes the password-related properties; this returns early
            // while no view model is attached.
            viewModel.UpdatePasswordProperties(); 
        }        
    }
}
