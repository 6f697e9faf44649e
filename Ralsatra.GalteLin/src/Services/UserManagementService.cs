/*
 * Reads accounts from the membership store and combines each with its profile into a UserInfo. It
 * also changes the activation, password expiry and existence of accounts. Methods that take a
 * single user go through GetMembershipUser, which throws for an unknown name; the exceptions are
 * GetRoles and DeleteAccount, which pass the name straight on. Every property reads the stores
 * anew on each get, and nothing is cached.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web.Security;
using Unity;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Resources;
using Ralsatra.GalteLin.Wrapper;

#endregion

namespace Ralsatra.GalteLin.Services
{
    /// <summary>
    /// Gives out the user accounts of the membership, role and profile stores and keeps their
    /// activation and password expiry.
    /// </summary>
    public class UserManagementService : IUserManagementService
    {
        #region Private Fields

        private readonly IMembershipWrapper membershipWrapper;
        private readonly IRolesWrapper rolesWrapper;
        private readonly IProfileBaseWrapper profileBaseWrapper;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <b>UserManagementService</b> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public UserManagementService(IUnityContainer container)
        {
            this.membershipWrapper = container.Resolve<IMembershipWrapper>();
            this.rolesWrapper = container.Resolve<IRolesWrapper>();
            this.profileBaseWrapper = container.Resolve<IProfileBaseWrapper>();
        }

        #endregion

        #region IUserManagementService Members

        public ReadOnlyCollection<UserInfo> AllUsers
        {
            get
            {
                // Builds a new list on each get and reads one profile per user. ToList fixes the
                // result, so the read-only collection does not rerun the query.
                return this.membershipWrapper.GetAllUsers().Cast<MembershipUser>().Select(this.CreateUserInfo).ToList().AsReadOnly();
            }
        }

        public IEnumerable<string> AllUserNames
        {
            get
            {
                // Reads only membership data and no profiles, so it costs less than AllUsers when
                // only names are needed.
                return this.membershipWrapper.GetAllUsers().Cast<MembershipUser>().Select(user => user.UserName).ToList();
            }
        }

        public IEnumerable<string> AllRoles
        {
            get { return this.rolesWrapper.GetAllRoles(); }
        }

        public UserInfo GetUser(string userName)
        {
            return this.CreateUserInfo(this.GetMembershipUser(userName));
        }

        public IEnumerable<string> GetRoles(string userName)
        {
            return this.rolesWrapper.GetRolesForUser(userName);
        }

        public bool IsUserApproved(string userName)
        {
            return this.GetMembershipUser(userName).IsApproved;
        }

        /// <summary>
        /// Approves the account and lifts a lock from too many wrong passwords.
        /// </summary>
        public void ActivateUser(string userName)
        {
            // Unlocking comes first because UnlockUser writes the lock state to the store itself,
            // while IsApproved only takes effect with UpdateUser below.
            var membershipUser = this.GetMembershipUser(userName);
            if (membershipUser.IsLockedOut)
            {
                membershipUser.UnlockUser();
            }

            membershipUser.IsApproved = true;
            this.membershipWrapper.UpdateUser(membershipUser);
        }

        public void ForcePasswordExpiration(string userName)
        {
            // Going through GetMembershipUser makes an unknown name throw before any profile is
            // created. It also takes the user name as the store spells it.
            var profileBase = this.profileBaseWrapper.Create(this.GetMembershipUser(userName).UserName);
            profileBase.SetPropertyValue(ProfileFields.PasswordExpired, true);
            profileBase.Save();
        }

        public void DeleteAccount(string userName)
        {
            this.membershipWrapper.DeleteUser(userName);
        }

        #endregion

        #region Private Methods

        private MembershipUser GetMembershipUser(string userName)
        {
            var membershipUser = this.membershipWrapper.GetUser(userName);
            if (membershipUser == null)
            {
                // The user name is passed as the exception's parameter name, and the message comes
                // from TechnicalMessages.
                throw new ArgumentException(TechnicalMessages.UserMngtServ_CantFindUser, userName);
            }

            return membershipUser;
        }

        /// <summary>
        /// Uses the three-argument UserInfo constructor, so IsServiceUser is false and
        /// PasswordHistory stays unset. The e-mail comes from the membership store, and the first
        /// and last names come from the profile.
        /// </summary>
        private UserInfo CreateUserInfo(MembershipUser membershipUser)
        {
            var profileBase = this.profileBaseWrapper.Create(membershipUser.UserName);
            return new UserInfo(membershipUser.UserName, membershipUser.LastLoginDate, membershipUser.IsApproved)
            {
                FirstName = (string)profileBase.GetPropertyValue(ProfileFields.FirstName),
                LastName = (string)profileBase.GetPropertyValue(ProfileFields.LastName),
                Email = membershipUser.Email
            };
        }

        #endregion
    }
}
