/*
 * Runs a modal dialog over a UserManagementTO and writes it back to the membership, role and
 * profile stores. ShowDialog resets the password entries, flags and problem list each time the
 * dialog opens. CheckErrorsAndWarnings rebuilds the problem list, and the list decides whether OK
 * can execute. On OK the entries are checked once more and Save runs. A new user is created with
 * its roles, while an existing one gets its password, e-mail, activation and role differences
 * applied. Both then have first and last name stored in the profile, and a refused save keeps the
 * dialog open.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web.Security;
using System.Windows;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using Ralsatra.GalteLin.Wrapper;
using Labels = Ralsatra.ApplicationFramework.Presentation.Resources.Labels;
using LogMessages = Ralsatra.ApplicationFramework.Presentation.Resources.LogMessages;
using Messages = Ralsatra.ApplicationFramework.Presentation.Resources.Messages;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.UserManagement
{
    /// <summary>
    /// Creates a user profile or edits one: names, e-mail, roles, activation and password.
    /// The entries are checked as they are typed (<see cref="CheckErrorsAndWarnings"/>); OK
    /// stores them through the membership, role and profile stores and writes the changes to
    /// the audit trail.
    /// </summary>
    public class EditUserViewModel : ModalDialogViewModelBase, IEditUserViewModel
    {
        /// <summary>
        /// One collection for the life of the view model, cleared and refilled, so a binding to
        /// ErrorsAndWarnings keeps seeing the same list.
        /// </summary>
        private readonly ObservableCollection<string> errorsAndWarnings = new ObservableCollection<string>();
        private UserManagementTO user;
        /// <summary>
        /// The activation state when the dialog opened; Save compares against it to decide whether
        /// an activation or deactivation audit entry is written.
        /// </summary>
        private bool originalActivation;
        private bool isCapsLocked;

        public EditUserViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            this.DisplayName = "EditUserViewModel";
        }

        /// <summary>Raised when the view should take the focus back to the dialog.</summary>
        public event EventHandler FocusWindow;

        /// <summary>The user profile edited.</summary>
        public UserManagementTO User
        {
            get { return this.user; }
            private set
            {
                this.user = value;
                OnPropertyChanged("User");
            }
        }

        /// <summary>Whether the dialog creates a user profile.</summary>
        public bool IsNewDialog { get; private set; }

        /// <summary>The header of the dialog.</summary>
        public string Caption
        {
            // Depends on IsNewDialog, which raises no notification, so ShowDialog announces
            // Caption itself.
            get { return this.IsNewDialog ? Labels.EditUserManagement_AddUser_lbl : Labels.EditUserManagement_EditUser_lbl; }
        }

        public PasswordWrapper NewPassword { get; set; }

        public PasswordWrapper ConfirmPassword { get; set; }

        /// <summary>Whether the user changed the password boxes since they were filled.</summary>
        public bool PasswordChanged { get; set; }

        public bool IsCapsLocked
        {
            get { return this.isCapsLocked; }
            set
            {
                if (this.isCapsLocked != value)
                {
                    this.isCapsLocked = value;
                    OnPropertyChanged("IsCapsLocked");
                }
            }
        }

        /// <summary>The problems found in the entries; OK is enabled when there are none.</summary>
        public ObservableCollection<string> ErrorsAndWarnings
        {
            get { return this.errorsAndWarnings; }
        }

        /// <summary>
        /// Resets all per-opening state, so a view model shown again does not keep the previous
        /// user's passwords, flag or problems.
        /// </summary>
        public MessageBoxResult ShowDialog(UserManagementTO userToEdit, bool originalActivation, bool isNewDialog)
        {
            this.User = userToEdit;
            this.originalActivation = originalActivation;
            this.IsNewDialog = isNewDialog;
            this.PasswordChanged = false;
            // Empty wrappers rather than null, so the password checks and Save read a Password
            // from an object that exists.
            this.NewPassword = new PasswordWrapper();
            this.ConfirmPassword = new PasswordWrapper();
            this.ErrorsAndWarnings.Clear();
            OnPropertyChanged("Caption");
            // Blocks until the dialog closes and returns its result.
            return ShowModal();
        }

        /// <summary>
        /// Announces the password entries again and re-checks the entries.
        /// </summary>
        public void UpdatePasswordProperties()
        {
            // The wrappers may change their text without the properties being set again, so both
            // are announced before checking.
            OnPropertyChanged("NewPassword");
            OnPropertyChanged("ConfirmPassword");
            this.CheckErrorsAndWarnings();
        }

        /// <summary>
        /// Collects the problems of the entries: a missing user name, a missing or unconfirmed
        /// password (for a new profile, or when the password was changed), and no role.
        /// </summary>
        public void CheckErrorsAndWarnings()
        {
            // Cleared first so that each check lists only the current problems.
            this.ErrorsAndWarnings.Clear();
            // With no user there is nothing to check; the list stays empty and the commands are
            // not re-evaluated.
            if (this.User == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(this.User.UserName))
            {
                this.ErrorsAndWarnings.Add(Messages.LoginDialog_EmptyUserId);
            }

            // Editing without touching the password boxes skips the password checks, so the stored
            // password is kept.
            if (this.IsNewDialog || this.PasswordChanged)
            {
                string newPassword = this.NewPassword == null ? null : this.NewPassword.Password;
                string confirmPassword = this.ConfirmPassword == null ? null : this.ConfirmPassword.Password;
                // An empty password gives only the empty message; the mismatch check runs only for
                // a non-empty one, for example "abc1" against "abc2".
                if (string.IsNullOrEmpty(newPassword))
                {
                    this.ErrorsAndWarnings.Add(Messages.ChangePassword_NewPasswordIsEmpty);
                }
                else if (newPassword != confirmPassword)
                {
                    this.ErrorsAndWarnings.Add(Messages.ChangePassword_NewPasswordAndConfirmationMismatch);
                }
            }

            // At least one role must be selected; a user with none is reported here.
            if (!this.User.AvailableUserRoles.Any(role => role.IsUserRoleSelected))
            {
                this.ErrorsAndWarnings.Add(Labels.EditUserProfile_NoRolesAssigned_lbl);
            }

            // Makes OK follow the new problem count through OnCloseCommandCanExecute.
            this.ReevaluateCommandsCanExecute();
        }

        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // Only OK saves; any other result closes the dialog without writing anything.
            if (result == MessageBoxResult.OK)
            {
                // Checked again at the last moment, because entries may have changed since the
                // last check.
                this.CheckErrorsAndWarnings();
                if (this.ErrorsAndWarnings.Count > 0 || !this.Save())
                {
                    // None keeps the dialog from returning a result, and the focus goes back to it
                    // so the user can correct the entries.
                    this.DialogResult = MessageBoxResult.None;
                    var focusWindow = this.FocusWindow;
                    if (focusWindow != null)
                    {
                        focusWindow(this, EventArgs.Empty);
                    }

                    return;
                }
            }

            Close();
        }

        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            // Cancel and other results can always execute; OK only while no problem is listed.
            return result != MessageBoxResult.OK || this.ErrorsAndWarnings.Count == 0;
        }

        /// <summary>
        /// Returns false after showing an error when the store refuses the change, so the caller
        /// keeps the dialog open.
        /// </summary>
        private bool Save()
        {
            var membership = Container.Resolve<IMembershipWrapper>();
            var roles = Container.Resolve<IRolesWrapper>();
            var auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
            // The logged-on administrator is the acting name of every audit entry written here.
            string adminName = Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName;
            // The stored name is trimmed and lower-cased: " Admin " is stored as "admin".
            string userName = this.User.UserName.Trim().ToLowerInvariant();
            var selectedRoles = this.User.AvailableUserRoles.Where(role => role.IsUserRoleSelected).Select(role => role.UserRoleName).ToList();

            MembershipUser membershipUser;
            if (this.IsNewDialog)
            {
                MembershipCreateStatus status;
                // No password question or answer is given; the activation entry becomes the
                // membership approval flag.
                membershipUser = membership.CreateUser(userName, this.NewPassword.Password, this.User.Email, null, null, this.User.IsActivated, out status);
                if (status != MembershipCreateStatus.Success)
                {
                    // A duplicate name gets its own text; every other failure status gets the
                    // retry message.
                    var message = status == MembershipCreateStatus.DuplicateUserName
                        ? (RalsatraMessageBase)new FixedValueRalsatraMessage(Labels.UserManagement_NewUserAlreadyCreated)
                        : new RalsatraMessage(Messages.MessageKeys.EditUser_CreateNewUser_PwdFailedRetryAttemptMsg);
                    Container.Resolve<IErrorDialogViewModel>().ShowError(message, this.Caption);
                    return false;
                }

                // Roles are assigned only after the user exists in the membership store.
                foreach (var role in selectedRoles)
                {
                    roles.AddUserToRole(userName, role);
                }

                // The entry lists the roles joined by ", ", for example "Operator, Viewer".
                auditTrailLogger.LogSessionChanges(adminName, new RalsatraMessage(LogMessages.MessageKeys.EditUserProfile_NewUserCreated_adt, userName, string.Join(", ", selectedRoles)));
            }
            else
            {
                // The password first: one the provider refuses leaves the profile as it was.
                if (this.PasswordChanged)
                {
                    // Only the too-weak status stops the save; with any other status the edit goes
                    // on and the change is logged.
                    if (Container.Resolve<IAuthenticationService>().ResetPassword(this.NewPassword.Password, userName).Status == AuthenticationStatus.NewPasswordTooWeak)
                    {
                        Container.Resolve<IErrorDialogViewModel>().ShowError(new RalsatraMessage(Messages.MessageKeys.ChangePassword_NewPasswordTooWeak), this.Caption);
                        return false;
                    }

                    auditTrailLogger.LogSessionChanges(adminName, new RalsatraMessage(LogMessages.MessageKeys.EditUserProfile_PasswordChanged_adt, userName));
                }

                membershipUser = membership.GetUser(userName);
                // E-mail and activation are written to the stored user in one UpdateUser call.
                membershipUser.Email = this.User.Email;
                membershipUser.IsApproved = this.User.IsActivated;
                membership.UpdateUser(membershipUser);
                if (this.User.IsActivated)
                {
                    // An active user is also freed from a lock-out after too many wrong passwords.
                    Container.Resolve<IUserManagementService>().ActivateUser(userName);
                }

                // Materialized so the removals below do not change the list being compared.
                var currentRoles = roles.GetRolesForUser(userName).ToList();
                // With current roles {A, B} and selected roles {B, C}, A is removed here and C is
                // added below.
                foreach (var role in currentRoles.Except(selectedRoles))
                {
                    roles.RemoveUserFromRole(userName, role);
                }

                foreach (var role in selectedRoles.Except(currentRoles))
                {
                    roles.AddUserToRole(userName, role);
                }

                // Both lists are sorted before comparing, so the same roles in another order write
                // no audit entry.
                if (!currentRoles.OrderBy(r => r).SequenceEqual(selectedRoles.OrderBy(r => r)))
                {
                    auditTrailLogger.LogSessionChanges(adminName, new RalsatraMessage(LogMessages.MessageKeys.EditUserProfile_UpdateRoles_adt, userName, string.Join(", ", selectedRoles)));
                }

                // Logged only when the activation differs from its state at opening.
                if (this.User.IsActivated != this.originalActivation)
                {
                    var key = this.User.IsActivated ? LogMessages.MessageKeys.EditUserProfile_UserProfileActivated_adt : LogMessages.MessageKeys.EditUserProfile_UserProfileDeactivated_adt;
                    auditTrailLogger.LogSessionChanges(adminName, new RalsatraMessage(key, userName));
                }
            }

            // Runs for new and existing users alike, so the first and last name are always stored.
            var profile = Container.Resolve<IProfileBaseWrapper>().Create(userName);
            profile.SetPropertyValue(ProfileFields.FirstName, this.User.FirstName);
            profile.SetPropertyValue(ProfileFields.LastName, this.User.LastName);
            profile.Save();
            // A new user already has a creation entry, so the details entry is written only for
            // edits.
            if (!this.IsNewDialog)
            {
                auditTrailLogger.LogSessionChanges(adminName, new RalsatraMessage(LogMessages.MessageKeys.EditUserProfile_UpdateProfileDetails_adt, userName, this.User.FirstName + " " + this.User.LastName + ", " + this.User.Email));
            }

            return true;
        }
    }
}
