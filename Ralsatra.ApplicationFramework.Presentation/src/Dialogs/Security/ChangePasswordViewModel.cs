/*
 * Drives a non-modal change-password dialog: it collects the old password, the new password and
 * its confirmation, checks them against the configured password policy, and submits the change
 * through the authentication service. Each password setter raises PropertyChanged; the handler
 * subscribed in OnActivate marks that typing has started and calls SetValidation, which splits the
 * validation results by property name into per-field flags and joined messages.
 * ChangePasswordCommand is enabled from those flags. When executed, it branches on the returned
 * status to close on success, clear fields and show an error, or end the session and start a new
 * logon. Show(user, password) must run first, since it sets the username without which the command
 * does nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using Ralsatra.Theme.Utility;
using Ralsatra.ApplicationFramework.Presentation.Resources.Icons;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// Self-validation is switched on so that the [SelfValidation] method ValidateNewPasswords adds
    /// its results, keyed "NewPassword", "NewPasswordConfirmation" or "OldPassword", to this
    /// object's validation.
    /// </summary>
    [HasSelfValidation]
    public class ChangePasswordViewModel : NonModalDialogViewModelBase, IChangePasswordViewModel
    {
        private readonly IAuthenticationService authenticationService;

        private readonly ObservableCollection<MessageItem> messageList;
        /// <summary>
        /// Read once in the constructor and used unchanged for the lifetime of the dialog, by both
        /// validation and CanExecute.
        /// </summary>
        private readonly PasswordPolicyType passwordPolicyType;

        private string oldPassword;
        private bool isOldPasswordValid;
        private string oldPasswordValidationMessage;

        private string newPassword;
        private bool isNewPasswordValid;
        private string newPasswordValidationMessage;

        private string newPasswordConfirmation;
        private bool isNewPasswordConfirmationValid;
        private string newPasswordConfirmationValidationMessage;

        private string username;

        private bool showOldPassword;
        private string caption;
        /// <summary>
        /// While true, ValidateNewPasswords returns no results, so the fields show no errors before
        /// the user has typed anything; the first change to any of the three password properties
        /// sets it to false.
        /// </summary>
        private bool noFirstKeyStroke;
        /// <summary>
        /// Set when validation catches a PersistenceException; the next password edit turns it back
        /// into a thrown PersistenceException and resets it.
        /// </summary>
        private bool hasPersistenceExceptionOccured;
        private bool verifyCapslocked;
        /// <summary>
        /// One shared message item, added to ErrorMessages whenever the new password contains
        /// whitespace.
        /// </summary>
        private readonly ValidationErrorMessageItem passwordContainsWhitespaces = new ValidationErrorMessageItem(new RalsatraMessage(Messages.MessageKeys.Validation_Password_MustNotContainWhitespaces_msg));

        public ChangePasswordViewModel(IUnityContainer container, IAuthenticationService authenticationService)
            : base(container)
        {
            this.authenticationService = authenticationService;
            CreateLocalCommands();
            DisplayName = @"ChangePasswordViewModel";
            this.noFirstKeyStroke = true;
            this.hasPersistenceExceptionOccured = false;
            this.messageList = new ObservableCollection<MessageItem>();
            // The policy decides which empty-field and strength checks apply, and whether an empty
            // new password may be submitted.
            this.passwordPolicyType = Container.Resolve<ISecurityConfiguration>().PasswordPolicyType;
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // The handler is attached here rather than in the constructor, so validation reacts to
            // property changes only once the dialog is active.
            this.PropertyChanged += this.ChangePasswordViewModel_PropertyChanged;
            // The old and new flags are set through their fields and raise no change notification;
            // the confirmation flag goes through its property and does.
            this.isOldPasswordValid = true;
            this.isNewPasswordValid = true;
            this.IsNewPasswordConfirmationValid = true;
        }

        private void ChangePasswordViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the three password inputs trigger validation; changes to flags, messages or the
            // caption are ignored here.
            if (e.PropertyName == "NewPassword" || e.PropertyName == "NewPasswordConfirmation" || e.PropertyName == "OldPassword")
            {
                this.noFirstKeyStroke = false;
                this.SetValidation();
            }
        }

        /// <summary>
        /// Runs validation and turns its results into the three Is...Valid flags and the matching
        /// messages. A field is invalid when any result carries its key; its message is all such
        /// messages joined by newlines. For example, an empty new password together with a
        /// different confirmation gives IsNewPasswordValid false and an
        /// IsNewPasswordConfirmationValid that is also false, with the mismatch message.
        /// </summary>
        private void SetValidation()
        {
            ValidationResults validationResults = this.Validate();
            this.IsNewPasswordValid = !validationResults.Any(v => v.Key == "NewPassword");
            this.IsNewPasswordConfirmationValid = !validationResults.Any(v => v.Key == "NewPasswordConfirmation");
            this.IsOldPasswordValid = !validationResults.Any(v => v.Key == "OldPassword");

            var newPasswordErrorMessages = validationResults.Where(v => v.Key == "NewPassword").Select(v => v.Message);
            var newPasswordConfirmationErrorMessages = validationResults.Where(v => v.Key == "NewPasswordConfirmation").Select(v => v.Message);
            var oldPasswordErrorMessages = validationResults.Where(v => v.Key == "OldPassword").Select(v => v.Message);

            // A valid field gets null, not an empty string, as its message.
            this.NewPasswordValidationMessage = isNewPasswordValid ? null : string.Join(Environment.NewLine, newPasswordErrorMessages);
            this.NewPasswordConfirmationValidationMessage = isNewPasswordConfirmationValid ? null : string.Join(Environment.NewLine, newPasswordConfirmationErrorMessages);
            this.OldPasswordValidationMessage = isOldPasswordValid ? null : string.Join(Environment.NewLine, oldPasswordErrorMessages);
        }

        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();

            // Resetting the flag makes ValidateNewPasswords return nothing, so this pass marks all
            // three fields valid and clears every message when the view first appears.
            this.noFirstKeyStroke = true;
            this.SetValidation();

            // ErrorMessages was cleared during validation, so the view is told to refresh it.
            this.OnPropertyChanged("ErrorMessages");
        }

        #region Properties for new password

        public string NewPassword
        {
            get { return this.newPassword; }
            set
            {
                // Order matters here. Raising "NewPassword" runs the PropertyChanged handler,
                // which revalidates and updates the flags before ReevaluateCommandsCanExecute asks
                // the command whether it can run. A pending PersistenceException is thrown after
                // the notifications and before the command is re-evaluated.
                if (value != this.newPassword)
                {
                    this.newPassword = value;

                    this.OnPropertyChanged("NewPassword");
                    this.OnPropertyChanged("ErrorMessages");

                    this.OnPersistenceExceptionOccurrence();
                    this.ReevaluateCommandsCanExecute();
                }
            }
        }

        public bool IsNewPasswordValid
        {
            get
            {
                return this.isNewPasswordValid;
            }

            set
            {
                if (this.isNewPasswordValid != value)
                {
                    this.isNewPasswordValid = value;
                    this.OnPropertyChanged("IsNewPasswordValid");
                }
            }
        }

        public string NewPasswordValidationMessage
        {
            get
            {
                return this.newPasswordValidationMessage;
            }

            set
            {
                if (this.newPasswordValidationMessage != value)
                {
                    this.newPasswordValidationMessage = value;
                    this.OnPropertyChanged("NewPasswordValidationMessage");
                }
            }
        }

        public string NewPasswordConfirmation
        {
            get { return this.newPasswordConfirmation; }
            set
            {
                // Same sequence as NewPassword: notify, which triggers revalidation, then rethrow
                // any recorded persistence failure, then re-evaluate the command.
                if (value != this.newPasswordConfirmation)
                {
                    this.newPasswordConfirmation = value;

                    this.OnPropertyChanged("NewPasswordConfirmation");
                    this.OnPropertyChanged("ErrorMessages");

                    this.OnPersistenceExceptionOccurrence();
                    this.ReevaluateCommandsCanExecute();
                }
            }
        }

        public bool IsNewPasswordConfirmationValid
        {
            get
            {
                return this.isNewPasswordConfirmationValid;
            }

            set
            {
                if (this.isNewPasswordConfirmationValid != value)
                {
                    this.isNewPasswordConfirmationValid = value;
                    this.OnPropertyChanged("IsNewPasswordConfirmationValid");
                }
            }
        }

        public string NewPasswordConfirmationValidationMessage
        {
            get
            {
                return this.newPasswordConfirmationValidationMessage;
            }

            set
            {
                if (this.newPasswordConfirmationValidationMessage != value)
                {
                    this.newPasswordConfirmationValidationMessage = value;
                    this.OnPropertyChanged("NewPasswordConfirmationValidationMessage");
                }
            }
        }

        #endregion

        #region Properties for old password

        public string OldPassword
        {
            get { return this.oldPassword; }
            set
            {
                // Same sequence as NewPassword. Show writes the field directly, so a password
                // passed there does not go through this path.
                if (value != this.oldPassword)
                {
                    this.oldPassword = value;

                    this.OnPropertyChanged("OldPassword");
                    this.OnPropertyChanged("ErrorMessages");

                    this.OnPersistenceExceptionOccurrence();
                    this.ReevaluateCommandsCanExecute();
                }
            }
        }

        public bool IsOldPasswordValid
        {
            get
            {
                return this.isOldPasswordValid;
            }

            set
            {
                if (this.isOldPasswordValid != value)
                {
                    this.isOldPasswordValid = value;
                    this.OnPropertyChanged("IsOldPasswordValid");
                }
            }
        }

        public string OldPasswordValidationMessage
        {
            get
            {
                return this.oldPasswordValidationMessage;
            }

            set
            {
                if (this.oldPasswordValidationMessage != value)
                {
                    this.oldPasswordValidationMessage = value;
                    this.OnPropertyChanged("OldPasswordValidationMessage");
                }
            }
        }

        #endregion

        public bool IsCapsLocked
        {
            get { return verifyCapslocked; }
            // Unlike the other setters, this raises a notification on every assignment, even when
            // the value is unchanged.
            set { verifyCapslocked = value;
                OnPropertyChanged("IsCapsLocked");
            }
        }

        /// <summary>
        /// The same collection instance is returned every time; ValidateNewPasswords clears and
        /// refills it on each run.
        /// </summary>
        public ObservableCollection<MessageItem> ErrorMessages
        {
            get
            {
                return this.messageList;
            }
        }

        public bool ShowOldPassword
        {
            get { return this.showOldPassword; }
            set
            {
                if (this.showOldPassword != value)
                {
                    this.showOldPassword = value;
                    this.OnPropertyChanged("ShowOldPassword");
                }
            }
        }

        public string Caption
        {
            get { return this.caption; }
            set
            {
                if (this.caption != value)
                {
                    this.caption = value;
                    this.OnPropertyChanged("Caption");
                }
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null or empty user. A null password means the user
        /// must type the old one: the old-password field is shown and the regular header used. A
        /// non-null password, for example one already supplied at logon, hides that field and uses
        /// the expired header.
        /// </summary>
        public void Show(string user, string password)
        {
            if (string.IsNullOrEmpty(user))
            {
                throw new ArgumentNullException("user");
            }

            this.username = user;
            // Assigned to the field so that no validation or notification runs before the dialog
            // is shown.
            this.oldPassword = password;

            this.ShowOldPassword = password == null;

            this.Caption = this.ShowOldPassword ? Labels.ChangePasswordView_HeaderRegular : Labels.ChangePasswordView_HeaderExpired;

            this.Show();
        }

        [SelfValidation]
        public void ValidateNewPasswords(ValidationResults results)
        {
            try
            {
                this.messageList.Clear();
                // Before the first keystroke, no rule is checked and the list stays empty.
                if(this.noFirstKeyStroke)
                {
                    return;
                }

                // An empty new password is an error unless the policy is NoPassword. The
                // whitespace check only runs when the field is not reported empty.
                if (string.IsNullOrEmpty(this.NewPassword) && passwordPolicyType != PasswordPolicyType.NoPassword)
                {
                    var message = new RalsatraMessage(Messages.MessageKeys.ChangePassword_NewPasswordIsEmpty);
                    results.AddResult(new ValidationResult(message, null, "NewPassword", "ValidationError", null));
                    this.messageList.Add(new ValidationErrorMessageItem(message));
                }
                else
                {
                    if (passwordPolicyType != PasswordPolicyType.None && RegexHelper.EmptySpacesRegex.IsMatch(NewPassword))
                    {
                        results.AddResult(new ValidationResult(passwordContainsWhitespaces.RalsatraMessage, null, "NewPassword", "ValidationError", null));
                        this.messageList.Add(passwordContainsWhitespaces);
                    }
                }

                // The confirmation is required on the same terms as the new password,
                // independently of it.
                if (string.IsNullOrEmpty(this.NewPasswordConfirmation)
                  && passwordPolicyType != PasswordPolicyType.NoPassword)
                {
                    var message = new RalsatraMessage(Messages.MessageKeys.ChangePassword_NewPasswordConfIsEmpty);
                    results.AddResult(new ValidationResult(message, null, "NewPasswordConfirmation", "ValidationError", null));
                    this.messageList.Add(new ValidationErrorMessageItem(message));
                }

                // The mismatch check is skipped only when both values are null or empty, so null
                // against "" never counts as a mismatch. For example, "abc" against "abd" gives a
                // mismatch error keyed to the confirmation field, not the new password.
                if (!string.IsNullOrEmpty(this.NewPassword) || !string.IsNullOrEmpty(this.NewPasswordConfirmation))
                {
                    if (this.NewPassword != this.NewPasswordConfirmation)
                    {
                        var message = new RalsatraMessage(Messages.MessageKeys.ChangePassword_NewPasswordAndConfirmationMismatch);
                        results.AddResult(new ValidationResult(message, null, "NewPasswordConfirmation", "ValidationError", null));
                        this.messageList.Add(new ValidationErrorMessageItem(message));
                    }
                }

                // The strength check uses PasswordValidator with the current policy. The message
                // key stays the same; its second argument is swapped for the Soft and NoPassword
                // policies so that the text matches the rule that failed.
                if (!string.IsNullOrEmpty(this.NewPassword)
                    && !PasswordValidator.Validate(this.NewPassword, passwordPolicyType))
                {
                    var message = new RalsatraMessage(Messages.MessageKeys.ChangePassword_NewPasswordTooWeak, Messages.ChangePassword_NewStrongPasswordTooWeak);

                    if (passwordPolicyType == PasswordPolicyType.Soft)
                    {
                        message = new RalsatraMessage(Messages.MessageKeys.ChangePassword_NewPasswordTooWeak, Messages.MessageKeys.ChangePassword_NewSofterPasswordTooWeak);
                    }
                    else if (passwordPolicyType == PasswordPolicyType.NoPassword)
                    {
                        message = new RalsatraMessage(Messages.MessageKeys.ChangePassword_NewPasswordTooWeak, Messages.MessageKeys.ChangePassword_NewNoPasswordTooWeak);
                    }

                    results.AddResult(new ValidationResult(message, null, "NewPassword", "ValidationError", null));
                    this.messageList.Add(new ValidationErrorMessageItem(message));
                }
            }
            catch (Exception ex)
            {
                if (ex.IsOrContainsExceptionOfType<PersistenceException>())
                {
                    this.hasPersistenceExceptionOccured = true;
                }
            }
        }

        /// <summary>
        /// Called from the password setters. Clearing the flag before throwing means a recorded
        /// failure is raised exactly once.
        /// </summary>
        private void OnPersistenceExceptionOccurrence()
        {
            if (this.hasPersistenceExceptionOccured)
            {
                this.hasPersistenceExceptionOccured = false;
                throw new PersistenceException(new FixedValueRalsatraMessage("Persistence Exception"));
            }
        }

        protected override bool IsValidationActive()
        {
            return true;
        }

        #region Commands

        private void CreateLocalCommands()
        {
            // CanExecute is re-queried through ReevaluateCommandsCanExecute after each password
            // change.
            ChangePasswordCommand = new RalsatraCommand(this, OnChangePasswordCommand, OnChangePasswordCommandCanExecute);
        }

        #region ChangePasswordCommand

        public RalsatraCommand ChangePasswordCommand { get; private set; }

        /// <summary>
        /// Nothing happens unless Show has set a username. The raw fields are sent to the service.
        /// Each status is handled by its own if; a status not listed here leaves the dialog open
        /// with no feedback.
        /// </summary>
        private void OnChangePasswordCommand(EmptyCommandArgument arg)
        {
            if (!string.IsNullOrEmpty(this.username))
            {

                AuthenticationResult result = this.authenticationService.ChangePassword(this.oldPassword, this.newPassword, this.username);
                if(result.Status == AuthenticationStatus.AuthenticationWasSuccessful)
                {
                    // DialogResult is set before the audit entry, the information dialog and
                    // Close, so the result is already in place when the dialog closes.
                    this.DialogResult = MessageBoxResult.OK;
                    var auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                    auditTrailLogger.LogUserChanges(username, new RalsatraMessage(LogMessages.MessageKeys.ChangePassword_Success_adt, username));

                    var informationViewModel = Container.Resolve<IInformationDialogViewModel>();
                    informationViewModel.ShowInformation(
                        new RalsatraMessage(Messages.MessageKeys.ChangePassword_Successful_Message),
                        Messages.ChangePassword_Successful_Caption
                    );
                    Close();
                }
                if(result.Status == AuthenticationStatus.WrongPassword)
                {
                    var auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                    auditTrailLogger.LogUserChanges(username, new RalsatraMessage(LogMessages.MessageKeys.ChangePassword_InvalidOldPassword_adt, username));

                    var errorViewModel = Container.Resolve<IErrorDialogViewModel>();
                    errorViewModel.ShowError(new RalsatraMessage(Messages.MessageKeys.ChangePassword_WrongPassword),
                        Messages.ChangePassword_WrongPassword_Caption);
                    // Both the old and the new fields are cleared after a wrong password, whether
                    // or not the old-password field is visible.
                    TriggerOldPasswordClear();
                    TriggerNewPasswordsClear();
                    
                }
                if(result.Status == AuthenticationStatus.UserDeactivated)
                {
                    var auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                    auditTrailLogger.LogUserChanges(username, new RalsatraMessage(LogMessages.MessageKeys.ChangePassword_UserDeactivated_adt, username));

                    var deactivatedUserDialogViewModel = Container.Resolve<IDeactivatedUserDialogViewModel>();
                    deactivatedUserDialogViewModel.ShowDialog(new RalsatraMessage(Messages.MessageKeys.Login_AccountDeactivated), username);

                    // The account can no longer be used, so the dialog is cancelled and closed,
                    // the session ended, and the logon command run to start over.
                    DialogResult = MessageBoxResult.Cancel;
                    Close();

                    var session = Container.Resolve<ISessionController>();
                    session.EndSession();
                    var applicationCommands = Container.Resolve<IApplicationCommands>();
                    applicationCommands.LogOnCommand.Execute(EmptyCommandArgument.Empty);

                }
                // Handled like a deactivated user, with its own audit entry and message: cancel,
                // close, end the session, and return to logon.
                if(result.Status == AuthenticationStatus.AccountLocked)
                {
                    var auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                    auditTrailLogger.LogUserChanges(username, new RalsatraMessage(LogMessages.MessageKeys.ChangePassword_OldPasswordWrongTooManyTimes_adt, username));

                    var deactivatedUserDialogViewModel = Container.Resolve<IDeactivatedUserDialogViewModel>();
                    deactivatedUserDialogViewModel.ShowDialog(new RalsatraMessage(Messages.MessageKeys.Login_WrongPasswordEnteredTooManyTimes), username);

                    DialogResult = MessageBoxResult.Cancel;
                    Close();
                    var session = Container.Resolve<ISessionController>();
                    session.EndSession();
                    var applicationCommands = Container.Resolve<IApplicationCommands>();
                    applicationCommands.LogOnCommand.Execute(EmptyCommandArgument.Empty);
                }
                if(result.Status == AuthenticationStatus.PasswordAlreadyUsed)
                {
                    var auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                    auditTrailLogger.LogUserChanges(username, new RalsatraMessage(LogMessages.MessageKeys.ChangePassword_NewPasswordAlreadyUsed_adt, username));

                    var errorViewModel = Container.Resolve<IErrorDialogViewModel>();
                    errorViewModel.ShowError(new RalsatraMessage(Messages.MessageKeys.ChangePassword_NewPasswordUsedBefore),
                        Messages.Login_ErrorCaption);
                    // When the old-password field is hidden, the password passed to Show is kept,
                    // so the user only retypes the new passwords.
                    if (this.ShowOldPassword)
                    {
                        TriggerOldPasswordClear();
                    }
                    TriggerNewPasswordsClear();
                }

                if(result.Status == AuthenticationStatus.PasswordHistoryMatch)
                {
                    var auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                    // This writes the same audit entry as PasswordAlreadyUsed; only the message
                    // shown to the user differs.
                    auditTrailLogger.LogUserChanges(username, new RalsatraMessage(LogMessages.MessageKeys.ChangePassword_NewPasswordAlreadyUsed_adt, username));

                    var passwordHistoryService = Container.Resolve<IPasswordHistoryService>();
                    var errorViewModel = Container.Resolve<IErrorDialogViewModel>();
                    // The error message includes the history size reported by the password history
                    // service, telling the user how many previous passwords are blocked.
                    errorViewModel.ShowError(new RalsatraMessage(Messages.MessageKeys.ChangePassword_NewPasswordPartOfPasswordHistory,
                                                               passwordHistoryService.HistorySize), Messages.Login_ErrorCaption);
                    if (this.ShowOldPassword)
                    {
                        TriggerOldPasswordClear();
                    }
                    TriggerNewPasswordsClear();
                }
            }
        }

        /// <summary>
        /// Under any policy other than NoPassword, an empty new password disables the command even
        /// if every flag is true. Otherwise the command needs all three fields valid. For example,
        /// with the NoPassword policy, an empty new password and all flags true, the command is
        /// enabled.
        /// </summary>
        private bool OnChangePasswordCommandCanExecute(EmptyCommandArgument arg)
        {
            if (passwordPolicyType != PasswordPolicyType.NoPassword
                && string.IsNullOrEmpty(newPassword))
            {
                return false;
            }

            return isOldPasswordValid
                   && isNewPasswordValid
                   && isNewPasswordConfirmationValid;
        }

        #endregion

        public event EventHandler ClearNewPasswordFields;

        public event EventHandler ClearOldPasswordField;

        /// <summary>
        /// The event is raised first so subscribers can clear their own input. Setting OldPassword
        /// through its property then triggers revalidation and command re-evaluation, unless the
        /// value is already empty.
        /// </summary>
        private void TriggerOldPasswordClear()
        {
            var handler = this.ClearOldPasswordField;

            if (handler != null)
            {
                handler(this, new EventArgs());
            }

            OldPassword = string.Empty;
        }

        /// <summary>
        /// Raises ClearNewPasswordFields, then empties both properties one after the other; each
        /// assignment revalidates and re-evaluates the command.
        /// </summary>
        private void TriggerNewPasswordsClear()
        {
            var handler = this.ClearNewPasswordFields;

            if (handler != null)
            {
                handler(this, new EventArgs());
            }

            NewPassword = string.Empty;
            NewPasswordConfirmation = string.Empty;
        }

        /// <summary>
        /// The base commands are refreshed first, then this dialog's own command, so that its
        /// enabled state follows the latest validation flags.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();

            this.ChangePasswordCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Closes the dialog whatever result is passed in; closing is always allowed.
        /// </summary>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            this.Close();
        }

        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }
        #endregion
    }
}
