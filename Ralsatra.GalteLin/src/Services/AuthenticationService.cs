/*
 * Checks user names and passwords against the membership store and changes or sets passwords,
 * reporting each outcome as an AuthenticationResult status instead of throwing. Every public path
 * starts with a user lookup: ValidateUser for sign-in and change, and a null check in the private
 * SetPassword for set and reset. After a password is stored, KeepNewPassword writes it to the
 * history, records in the profile whether it has expired and returns the user with roles. The user
 * management and password history services are resolved from the container at each call rather
 * than held in fields.
 */
#region Using Directives

using System;
using System.Linq;
using System.Web.Security;
using Unity;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Wrapper;

#endregion

namespace Ralsatra.GalteLin.Services
{
    /// <summary>
    /// Signs users in against the membership store and changes their passwords, keeping the
    /// password history and the password expiry of their profiles.
    /// </summary>
    public class AuthenticationService : IAuthenticationService
    {
        #region Private Fields

        /// <summary>
        /// Kept to resolve IUserManagementService and IPasswordHistoryService when a call needs
        /// them.
        /// </summary>
        private readonly IUnityContainer container;
        private readonly IMembershipWrapper membershipWrapper;
        private readonly IRolesWrapper rolesWrapper;
        private readonly IProfileBaseWrapper profileBaseWrapper;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <b>AuthenticationService</b> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public AuthenticationService(IUnityContainer container)
        {
            this.container = container;
            this.membershipWrapper = container.Resolve<IMembershipWrapper>();
            this.rolesWrapper = container.Resolve<IRolesWrapper>();
            this.profileBaseWrapper = container.Resolve<IProfileBaseWrapper>();
        }

        #endregion

        #region IAuthenticationService Members

        /// <summary>
        /// Only a fully validated user with at least one role gets a result carrying user and
        /// roles. An expired password still yields them, with status PasswordExpired, so the caller
        /// can ask for a new password.
        /// </summary>
        public AuthenticationResult CheckCredentials(string password, string userName)
        {
            var status = this.ValidateUser(password, userName);
            if (status != AuthenticationStatus.Success)
            {
                return new AuthenticationResult(status);
            }

            var roles = this.rolesWrapper.GetRolesForUser(userName).ToList();
            if (roles.Count == 0)
            {
                return new AuthenticationResult(AuthenticationStatus.NoRolesAssigned);
            }

            // The profile property is cast straight to bool, and it is read only after the
            // credentials and roles have passed.
            var passwordExpired = (bool)this.profileBaseWrapper.Create(userName).GetPropertyValue(ProfileFields.PasswordExpired);
            return new AuthenticationResult(
                passwordExpired ? AuthenticationStatus.PasswordExpired : AuthenticationStatus.Success,
                this.container.Resolve<IUserManagementService>().GetUser(userName),
                roles);
        }

        /// <summary>
        /// Checks run in order: old credentials, equality with the old password, the history, then
        /// the provider's own change. The first failure returns its status, and KeepNewPassword is
        /// not reached.
        /// </summary>
        public AuthenticationResult ChangePassword(string oldPassword, string newPassword, string userName)
        {
            var status = this.ValidateUser(oldPassword, userName);
            if (status != AuthenticationStatus.Success)
            {
                return new AuthenticationResult(status);
            }

            // Reusing the current password is reported as already used, whether or not the history
            // holds it.
            if (newPassword == oldPassword)
            {
                return new AuthenticationResult(AuthenticationStatus.NewPasswordAlreadyUsedBefore);
            }

            if (this.container.Resolve<IPasswordHistoryService>().IsPasswordAlreadyUsed(userName, newPassword))
            {
                return new AuthenticationResult(AuthenticationStatus.NewPasswordPartOfPasswordHistory);
            }

            try
            {
                // A false result from the provider's change is reported as
                // InvalidUserNameOrPassword.
                if (!this.membershipWrapper.GetUser(userName).ChangePassword(oldPassword, newPassword))
                {
                    return new AuthenticationResult(AuthenticationStatus.InvalidUserNameOrPassword);
                }
            }
            catch (ArgumentException)
            {
                // The membership provider refuses a password that does not meet its rules.
                return new AuthenticationResult(AuthenticationStatus.NewPasswordTooWeak);
            }

            // false clears any earlier expiry, so CheckCredentials gives Success at the next
            // sign-in.
            return this.KeepNewPassword(newPassword, userName, false);
        }

        /// <summary>
        /// Sets a password without knowing the old one; the profile marks it as not expired.
        /// </summary>
        public AuthenticationResult SetPassword(string newPassword, string userName)
        {
            return this.SetPassword(newPassword, userName, false);
        }

        /// <summary>
        /// Sets a password the user must change at the next sign-in.
        /// </summary>
        public AuthenticationResult ResetPassword(string newPassword, string userName)
        {
            return this.SetPassword(newPassword, userName, true);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Order matters: an unknown user, a locked account and a deactivated account are all
        /// reported before the password is tried. So a locked user gets PasswordWrongTooManyTimes
        /// even with the right password, and the provider's ValidateUser is only called for
        /// approved, unlocked accounts.
        /// </summary>
        private AuthenticationStatus ValidateUser(string password, string userName)
        {
            var membershipUser = this.membershipWrapper.GetUser(userName);
            if (membershipUser == null)
            {
                return AuthenticationStatus.InvalidUserNameOrPassword;
            }

            if (membershipUser.IsLockedOut)
            {
                return AuthenticationStatus.PasswordWrongTooManyTimes;
            }

            if (!membershipUser.IsApproved)
            {
                return AuthenticationStatus.AccountDeactivated;
            }

            // The user is fetched again because the object read above still shows the state from
            // before this attempt.
            if (!this.membershipWrapper.ValidateUser(userName, password))
            {
                // The wrong password may be the one that locks the account.
                return this.membershipWrapper.GetUser(userName).IsLockedOut
                    ? AuthenticationStatus.PasswordWrongTooManyTimes
                    : AuthenticationStatus.InvalidUserNameOrPassword;
            }

            return AuthenticationStatus.Success;
        }

        /// <summary>
        /// passwordExpired is true for ResetPassword and false for SetPassword; the value reaches
        /// the profile through KeepNewPassword.
        /// </summary>
        private AuthenticationResult SetPassword(string newPassword, string userName, bool passwordExpired)
        {
            MembershipUser membershipUser = this.membershipWrapper.GetUser(userName);
            if (membershipUser == null)
            {
                return new AuthenticationResult(AuthenticationStatus.InvalidUserNameOrPassword);
            }

            // The provider checks the new password only after the reset below: one it would refuse
            // is refused here, so the account keeps its password.
            if (newPassword.Length < this.membershipWrapper.MinRequiredPasswordLength
                || newPassword.Count(c => !char.IsLetterOrDigit(c)) < this.membershipWrapper.MinRequiredNonAlphanumericCharacters)
            {
                // Example: with a minimum length of 8 and one non-alphanumeric character required,
                // "abcd1234" is refused for having none, and "ab#1" is refused for being four
                // characters long.
                return new AuthenticationResult(AuthenticationStatus.NewPasswordTooWeak);
            }

            // Setting a password also lifts a lock from too many wrong passwords, so the user can
            // sign in with it.
            if (membershipUser.IsLockedOut)
            {
                membershipUser.UnlockUser();
            }

            try
            {
                // Without the old password the provider first resets it, then changes it.
                membershipUser.ChangePassword(membershipUser.ResetPassword(), newPassword);
            }
            catch (ArgumentException)
            {
                return new AuthenticationResult(AuthenticationStatus.NewPasswordTooWeak);
            }

            return this.KeepNewPassword(newPassword, userName, passwordExpired);
        }

        /// <summary>
        /// Runs only after the store holds the new password. It writes the history first, then
        /// saves the expiry flag to the profile, then returns status ChangePasswordSuccessful with
        /// the user and roles read afresh.
        /// </summary>
        private AuthenticationResult KeepNewPassword(string newPassword, string userName, bool passwordExpired)
        {
            this.container.Resolve<IPasswordHistoryService>().AddPasswordToHistory(userName, newPassword);

            var profileBase = this.profileBaseWrapper.Create(userName);
            profileBase.SetPropertyValue(ProfileFields.PasswordExpired, passwordExpired);
            // The flag reaches the profile store only through Save.
            profileBase.Save();

            return new AuthenticationResult(
                AuthenticationStatus.ChangePasswordSuccessful,
                this.container.Resolve<IUserManagementService>().GetUser(userName),
                this.rolesWrapper.GetRolesForUser(userName));
        }

        #endregion
    }
}
