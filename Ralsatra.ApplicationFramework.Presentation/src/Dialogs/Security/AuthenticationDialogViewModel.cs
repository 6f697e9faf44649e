/*
 * Logs a user on and reacts to each outcome of the attempt. OnPrepare fills the mode list from the
 * application mode repository and preselects the first mode. OnAuthenticate starts a session
 * through the session controller with the selected mode, user name and password, then switches on
 * the returned status. Success writes an audit entry, closes the dialog and raises the success
 * event, and an expired password opens the change-password dialog. Every other status writes an
 * audit entry, shows an error or deactivation dialog and calls ClearPassword, which also raises
 * ClearPasswordField and FocusWindow for the view.
 */
using System;
using System.Linq;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.GalteLin.Model;
using LogMessages = Ralsatra.ApplicationFramework.Presentation.Resources.LogMessages;
using Messages = Ralsatra.ApplicationFramework.Presentation.Resources.Messages;
using Labels = Ralsatra.ApplicationFramework.Presentation.Resources.Labels;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// The log-on dialog: starts a session for the user name and password entered, in the
    /// application mode selected, and reports a failed sign-in to the user and the audit trail.
    /// </summary>
    public class AuthenticationDialogViewModel : AuthenticationDialogViewModelBase, IAuthenticationDialogViewModel
    {
        private bool isCapslockOn;

        public AuthenticationDialogViewModel(IUnityContainer container)
            : base(container)
        {
            DisplayName = "AuthenticationDialogViewModel";
        }

        /// <summary>Raised when the view should clear its password box.</summary>
        public event EventHandler ClearPasswordField;

        /// <summary>Raised when the view should take the focus back to the dialog.</summary>
        public event EventHandler FocusWindow;

        /// <summary>Whether caps lock is on; the view shows a warning then.</summary>
        public bool IsCapslockOn
        {
            get { return isCapslockOn; }
            set
            {
                // Notifies only on a real change, so setting the same caps lock state again raises
                // no PropertyChanged.
                if (isCapslockOn != value)
                {
                    isCapslockOn = value;
                    OnPropertyChanged("IsCapslockOn");
                }
            }
        }

        public override string HeaderText
        {
            get { return Labels.LogOnDialogView_HeaderText_LogOn_lbl; }
        }

        public override Uri ApplicationLogoIcon
        {
            get { return null; }
        }

        public override string LoginApplicationName
        {
            get { return null; }
        }

        public override bool IsModeSelectionEnabled
        {
            // True only with two or more modes; with one mode, or none, there is nothing to
            // choose, so the selector is off.
            get { return ApplicationModes.Count > 1; }
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
            // Cleared first so that preparing the dialog again does not add every mode a second
            // time.
            ApplicationModes.Clear();
            foreach (ApplicationMode mode in Container.Resolve<IApplicationModeRepository>().GetAll())
            {
                ApplicationModes.Add(mode);
            }

            // The first mode from the repository is preselected; an empty repository falls back to
            // the standard default mode so that SelectedApplicationMode is still set.
            SelectedApplicationMode = ApplicationModes.Count > 0 ? ApplicationModes.First() : StandardApplicationModes.DefaultApplicationMode;
            // IsModeSelectionEnabled is computed from the mode count and has no setter, so its
            // change after refilling the list is announced here.
            OnPropertyChanged("IsModeSelectionEnabled");
        }

        protected override void OnAuthenticate()
        {
            ISessionController sessionController = Container.Resolve<ISessionController>();
            // The using block restores the cursor when the call returns or throws.
            using (new WaitCursorBlock())
            {
                LastAuthenticationResponse = sessionController.StartNewSession(SelectedApplicationMode, UserName, Password);
            }

            // Audit entries use the lower-cased name, so "Admin" and "admin" are logged alike; the
            // deactivation dialogs below still get the name as typed.
            string userName = UserName.ToLowerInvariant();
            IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
            switch (LastAuthenticationResponse.Status)
            {
                case AuthenticationStatus.Success:
                    IsAuthenticationSuccessful = true;
                    auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.Authentication_LoginSuccess_adt, userName));
                    // The dialog is closed before the success event is raised, so the event's
                    // handlers run after this dialog is gone.
                    Close();
                    sessionController.RaiseAuthenticationSuccessfulEvent();
                    break;
                case AuthenticationStatus.PasswordExpired:
                    IChangePasswordViewModel changePassword = Container.Resolve<IChangePasswordViewModel>();
                    // The plain text of the expired password is passed on, and the handler below
                    // clears this dialog's password once the change-password dialog closes.
                    changePassword.Show(userName, Password.Password);
                    changePassword.Closed += this.ChangePasswordDialog_Closed;
                    break;
                case AuthenticationStatus.PasswordWrongTooManyTimes:
                    auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.Authentication_UserEnteredPasswordTooManyTimes_adt, userName));
                    Container.Resolve<IDeactivatedUserDialogViewModel>().ShowDialog(new RalsatraMessage(Messages.MessageKeys.Login_WrongPasswordEnteredTooManyTimes), UserName);
                    this.ClearPassword();
                    break;
                case AuthenticationStatus.AccountDeactivated:
                    auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.Authentication_UserDeactivated_adt, userName));
                    Container.Resolve<IDeactivatedUserDialogViewModel>().ShowDialog(new RalsatraMessage(Messages.MessageKeys.Login_AccountDeactivated), UserName);
                    this.ClearPassword();
                    break;
                // Both statuses share one audit message and one error text about missing roles.
                case AuthenticationStatus.NoRolesAssigned:
                case AuthenticationStatus.NoApplicationModesAssigned:
                    auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.Authentication_NoRolesAssigned_adt, userName));
                    Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(Messages.MessageKeys.NewSession_NoRolesAssignedToUser, userName), Messages.Login_ErrorCaption, true);
                    this.ClearPassword();
                    break;
                // Any status not listed above, including plain wrong credentials, gets the wrong
                // user name or password message.
                default:
                    auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.Authentication_InvalidCredentials_adt, userName));
                    Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(Messages.MessageKeys.Login_WrongUsernameOrPassword), Messages.Login_ErrorCaption, true);
                    this.ClearPassword();
                    break;
            }
        }

        /// <summary>
        /// Clears the password in the view model and then asks the view to empty its password box
        /// and take the focus back, so the user can type again.
        /// </summary>
        private void ClearPassword()
        {
            Password = null;
            // The handler is copied into a local so that a handler removed between the null check
            // and the call cannot turn the call into a null reference.
            var clearPasswordField = ClearPasswordField;
            if (clearPasswordField != null)
            {
                clearPasswordField(this, EventArgs.Empty);
            }

            var focusWindow = FocusWindow;
            if (focusWindow != null)
            {
                focusWindow(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes itself first, so a later Closed event from the same change-password instance
        /// does not clear this dialog's password again.
        /// </summary>
        private void ChangePasswordDialog_Closed(object sender, EventArgs e)
        {
            ((IChangePasswordViewModel)sender).Closed -= this.ChangePasswordDialog_Closed;
            this.ClearPassword();
        }
    }
}
