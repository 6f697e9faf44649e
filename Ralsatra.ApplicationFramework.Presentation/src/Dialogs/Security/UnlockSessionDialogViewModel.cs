/*
 * Drives a non-modal dialog that unlocks the current session by asking for the password of the
 * user already signed in. OnPrepare fills the mode list, preselects the session's mode and copies
 * the session user's name into UserName. UnlockSessionCommand is enabled once PasswordChanged is
 * set and runs OnAuthenticate, which calls UnlockSession on a lazily resolved session controller.
 * It then branches on the status to audit, show error or deactivation dialogs, or open a
 * change-password dialog whose Closed handler retries the unlock. On success the dialog only
 * closes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using Unity;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.GalteLin.Model;
using LogMessages = Ralsatra.ApplicationFramework.Presentation.Resources.LogMessages;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// HasSelfValidation tells the Enterprise Library validation block to look for self-validation
    /// methods on this type.
    /// </summary>
    [HasSelfValidation]
    public class UnlockSessionDialogViewModel : AuthenticationDialogViewModelBase, IUnlockSessionDialogViewModel, INonModalDialog
    {
        /// <summary>
        /// Resolved once by the SessionController property and reused for every later call.
        /// </summary>
        private ISessionController sessionController;

        public UnlockSessionDialogViewModel(IUnityContainer container)
            : base(container)
        {
            UnlockSessionCommand = new RalsatraCommand(this, OnUnlockSessionCommand, OnUnlockSessionCommandCanExecute);
            // Password starts as a wrapper around an empty string, so it holds a value before
            // anything is typed.
            Password = new Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers.PasswordWrapper(String.Empty);
        }

        #region UnlockSessionCommand

        /// <summary>
        /// Raises no PropertyChanged; in this class the command is re-queried only from
        /// ReevaluateCommandsCanExecute.
        /// </summary>
        public bool PasswordChanged
        {
            get;
            set;
        }

        public RalsatraCommand UnlockSessionCommand { get; private set; }

        #region SessionController Property

        private ISessionController SessionController
        {
            get
            {
                if (this.sessionController == null)
                {
                    this.sessionController = this.Container.Resolve<ISessionController>();
                }

                return this.sessionController;
            }
        }

        #endregion SessionController Property

        /// <summary>
        /// Re-reads the current session's mode on every get and formats its DisplayName into the
        /// header text.
        /// </summary>
        public override string HeaderText
        {
            get
            {
                return StringFormatter.Format(CultureInfo.CurrentCulture, Ralsatra.ApplicationFramework.Presentation.Resources.Labels.UnlockDialog_Header, SessionController.CurrentSession.Mode.DisplayName);
            }
        }

        /// <summary>
        /// The unlock dialog supplies no logo and no login application name; both getters return
        /// null.
        /// </summary>
        public override Uri ApplicationLogoIcon
        {
            get { return null; }
        }

        private bool isCapslocked; //to check for CapsLock On
        public bool IsCapsLocked //check for capslock information
        {
            get { return isCapslocked; }
            set
            {
                isCapslocked = value;
                OnPropertyChanged("IsCapsLocked");
            }
        }

        public override string LoginApplicationName
        {
            get { return null; }
        }

        public override bool IsModeSelectionEnabled
        {
            get { return false; }
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
            IQueryable<ApplicationMode> applicationModes = Container.Resolve<IApplicationModeRepository>().GetAll();

            if (applicationModes.Count() > 0)
            {
                foreach (ApplicationMode mode in applicationModes)
                {
                    ApplicationModes.Add(mode);
                }
                // If no loaded mode equals the session's mode, SelectedApplicationMode ends up
                // null.
                SelectedApplicationMode = ApplicationModes.FirstOrDefault(mode => mode == SessionController.CurrentSession.Mode);
            }
            else
            {
                SelectedApplicationMode = StandardApplicationModes.DefaultApplicationMode;
            }

            // UserName is taken from the session's current user, so the unlock targets the
            // signed-in user rather than a typed name.
            UserName = SessionController.CurrentSession.CurrentUser.UserName;
        }

        protected override void OnAuthenticate()
        {
            using (new WaitCursorBlock())
            {
                // Unlike the new-session flow, UserName is used without lower-casing in the unlock
                // call, the audit entries and the change-password dialog. There is no branch for
                // NoApplicationModesAssigned, so any unmatched status leaves the dialog open with
                // nothing shown.
                LastAuthenticationResponse = SessionController.UnlockSession(UserName, Password);
            }

            if (LastAuthenticationResponse.Status == AuthenticationStatus.Authenticated)
            {
                // Success sets the flag, logs and closes, without disposing other dialogs or
                // raising an authentication event.
                IsAuthenticationSuccessful = true;

                // Audit trail message
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(UserName, new RalsatraMessage(LogMessages.MessageKeys.UnlockSession_UnlockSuccess_adt, UserName));
                Close();
            }
            else if (LastAuthenticationResponse.Status == AuthenticationStatus.InvalidCredentials)
            {
                // Audit trail message
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(UserName, new RalsatraMessage(LogMessages.MessageKeys.UnlockSession_InvalidPassword_adt, UserName));

                IErrorDialogViewModel errorDialog = Container.Resolve<IErrorDialogViewModel>();
                errorDialog.ShowError(new RalsatraMessage(Messages.MessageKeys.UnlockDialog_Invalid_User_Password),
                    Messages.Login_ErrorCaption, true);
            }
            else if (LastAuthenticationResponse.Status == AuthenticationStatus.PasswordChangeRequired)
            {
                // prepare the dialog and then show it
                IChangePasswordViewModel changePassword = Container.Resolve<IChangePasswordViewModel>();
                changePassword.Show(UserName, Password.Password);
                // The handler is attached after Show returns and casts sender to
                // ChangePasswordViewModel, so the resolved implementation must be that class.
                changePassword.Closed += ChangePWDialog_Closed;
            }
            else if (LastAuthenticationResponse.Status == AuthenticationStatus.PasswordWrongTooManyTimes)
            {
                // Audit trail message
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(UserName, new RalsatraMessage(LogMessages.MessageKeys.Authentication_UserEnteredPasswordTooManyTimes_adt, UserName));

                IDeactivatedUserDialogViewModel dialogModel = Container.Resolve<IDeactivatedUserDialogViewModel>();
                dialogModel.ShowDialog(new RalsatraMessage(Messages.MessageKeys.NewSession_PasswordWrongTooManyTimes), UserName);
            }
            else if (LastAuthenticationResponse.Status == AuthenticationStatus.InactiveUser)
            {
                // Audit trail message
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(UserName, new RalsatraMessage(LogMessages.MessageKeys.UnlockSession_UserDeactivated_adt, UserName));

                //shows account deactivated message
                IDeactivatedUserDialogViewModel dialogModel = Container.Resolve<IDeactivatedUserDialogViewModel>();
                dialogModel.ShowDialog(new RalsatraMessage(Messages.MessageKeys.Login_AccountDeactivated), UserName);
            }
        }

        /// <summary>
        /// Runs only on an OK result. The unlock is retried with the new password; success is
        /// logged and the dialog closes only when that second unlock is authenticated.
        /// </summary>
        private void ChangePWDialog_Closed(object sender, EventArgs e)
        {
            var dialog = (ChangePasswordViewModel)sender;

            if (dialog.DialogResult == MessageBoxResult.OK)
            {
                // The retry uses the new password and runs without the wait cursor; a
                // non-authenticated result returns silently and leaves the dialog open.
                LastAuthenticationResponse = SessionController.UnlockSession(UserName, new Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers.PasswordWrapper(dialog.NewPassword));
                if (LastAuthenticationResponse.Status != AuthenticationStatus.Authenticated)
                {
                    return;
                }

                // Audit trail message
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(UserName, new RalsatraMessage(LogMessages.MessageKeys.UnlockSession_UnlockSuccess_adt, UserName));

                IsAuthenticationSuccessful = true;
                Close();
            }
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();

            UnlockSessionCommand.RaiseCanExecuteChanged();
        }

        private void OnUnlockSessionCommand(EmptyCommandArgument obj)
        {
            OnAuthenticate();
        }

        /// <summary>
        /// Only the password flag counts, because OnPrepare fills UserName from the session.
        /// Example: with PasswordChanged false the command stays disabled even though UserName is
        /// filled.
        /// </summary>
        private bool OnUnlockSessionCommandCanExecute(EmptyCommandArgument arg)
        {
            return PasswordChanged;
        }
        #endregion UnlockSessionCommand

    }
}
