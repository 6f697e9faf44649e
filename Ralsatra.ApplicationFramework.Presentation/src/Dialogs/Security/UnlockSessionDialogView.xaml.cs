/*
 * Code-behind for an unlock dialog that keeps its view model in step with a password box. On load
 * it clears and focuses the box and subscribes to its changes. Each change updates a flag and
 * re-queries the unlock command. Clicking OK copies the typed text into the view model. Caps Lock
 * state is read when a view model attaches and on every key press.
 */
#pragma warning disable 1591
using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// Interaction logic for UnlockSessionDialogView.xaml
    /// </summary>
    public partial class UnlockSessionDialogView : QiaViewBase, IUnlockSessionDialogView
    {
        public UnlockSessionDialogView()
        {
            InitializeComponent();
        }

        protected override void OnAddAllViewModelHandlers(IViewModel newViewModel)
        {
            base.OnAddAllViewModelHandlers(newViewModel);
            // Reads Caps Lock on attach so the indicator is right before any key is pressed.
            LocalViewModel.IsCapsLocked = System.Console.CapsLock;
        }

        private void LockedSessionDialogView_LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            if (LocalViewModel != null)
            {
                txtNewPassword.Password = string.Empty;
                txtNewPassword.PasswordChanged += new System.Windows.RoutedEventHandler(TxtNewPassword_PasswordChanged);
                txtNewPassword.Focus();
            }
        }

        private void TxtNewPassword_PasswordChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            string nsp = txtNewPassword.Password;
            if (nsp.Length > 0)
            {
                LocalViewModel.PasswordChanged = true;
            }
            else
            {
                LocalViewModel.PasswordChanged = false;
            }
            // Makes the unlock command re-evaluate whether it can run, so the button follows the
            // empty or non-empty password.
            LocalViewModel.UnlockSessionCommand.RaiseCanExecuteChanged();
        }

        private void BtnUnlockOk_Click(object sender, RoutedEventArgs e)
        {
            // PasswordBox.Password is not bindable, so the text is copied only at click time.
            string nsp = txtNewPassword.Password;
            ((UnlockSessionDialogViewModel)ViewModel).Password.Password = nsp;
        }

        private void LockedSessionDialogView_LayoutRoot_KeyDown(object sender, KeyEventArgs e)
        {
            LocalViewModel.IsCapsLocked = System.Console.CapsLock;
        }

        private UnlockSessionDialogViewModel LocalViewModel
        {
            get
            {
                // This cast returns null when no view model is attached.
                return (UnlockSessionDialogViewModel)ViewModel;
            }
        }
    }
}
#pragma warning restore 1591
