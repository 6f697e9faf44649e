/*
 * Provides in-memory membership, role, profile and configuration fakes, plus FakeUserStore, which
 * wires them into a Unity container the way the application does. FakeUserStore registers the
 * configuration, runs the module's Initialize, and only then registers the fakes. Because a later
 * Unity registration for an interface replaces an earlier one, the fakes take the place of
 * whatever the module registered. Tests seed accounts through Add, then change state directly
 * through the public dictionaries and user properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using Ralsatra.GalteLin.Wrapper;
using Unity;

namespace Ralsatra.GalteLin.Tests
{
    /// <summary>
    /// A membership user held in memory, as the membership provider would keep it; a new
    /// password shorter than 6 characters breaks the provider's rules.
    /// </summary>
    internal class FakeMembershipUser : MembershipUser
    {
        private readonly string userName;

        public FakeMembershipUser(string userName, string password)
        {
            this.userName = userName;
            this.Password = password;
            // New users start approved and unlocked with no wrong attempts.
            this.Approved = true;
        }

        public string Password { get; set; }
        public bool Approved { get; set; }
        public bool Locked { get; set; }
        public int WrongAttempts { get; set; }
        public string Mail { get; set; }

        public override string UserName { get { return this.userName; } }
        public override bool IsApproved { get { return this.Approved; } set { this.Approved = value; } }
        public override bool IsLockedOut { get { return this.Locked; } }
        public override string Email { get { return this.Mail; } set { this.Mail = value; } }
        public override DateTime LastLoginDate { get { return new DateTime(2012, 1, 1); } set { } }
        /// <summary>
        /// Unlocking also resets the wrong-attempt count, so the next wrong password starts a new
        /// run of three.
        /// </summary>
        public override bool UnlockUser() { this.Locked = false; this.WrongAttempts = 0; return true; }
        /// <summary>
        /// The new password is random, and it is both stored and returned.
        /// </summary>
        public override string ResetPassword() { this.Password = "reset-" + Guid.NewGuid().ToString("N"); return this.Password; }

        public override bool ChangePassword(string oldPassword, string newPassword)
        {
            // The length check comes before the old-password check, so a short new password throws
            // even when the old one is wrong.
            if (newPassword.Length < 6)
            {
                throw new ArgumentException("too short", "newPassword");
            }

            if (oldPassword != this.Password)
            {
                // A wrong old password gives false instead of an exception.
                return false;
            }

            this.Password = newPassword;
            return true;
        }
    }

    /// <summary>Keeps the users; the third wrong password in a row locks an account.</summary>
    internal class FakeMembership : IMembershipWrapper
    {
        /// <summary>
        /// Public so tests can add users and change their flags directly.
        /// </summary>
        public readonly Dictionary<string, FakeMembershipUser> Users = new Dictionary<string, FakeMembershipUser>();

        public MembershipUserCollection GetAllUsers()
        {
            var users = new MembershipUserCollection();
            foreach (var user in this.Users.Values)
            {
                users.Add(user);
            }

            return users;
        }

        public MembershipUser GetUser(string userName)
        {
            FakeMembershipUser user;
            return this.Users.TryGetValue(userName, out user) ? user : null;
        }

        public MembershipUser CreateUser(string userName, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, out MembershipCreateStatus status) { throw new NotSupportedException(); }

        /// <summary>
        /// Services change the held user objects themselves, so no write-back is needed.
        /// </summary>
        public void UpdateUser(MembershipUser user) { }

        public void DeleteUser(string userName) { this.Users.Remove(userName); }

        public int MinRequiredPasswordLength { get { return 6; } }

        public int MinRequiredNonAlphanumericCharacters { get { return 0; } }

        public bool ValidateUser(string username, string password)
        {
            // Indexing throws KeyNotFoundException for a user name that is not stored.
            var user = this.Users[username];
            // An unapproved or locked user is refused before the password is compared, and such
            // attempts do not add to the count.
            if (!user.Approved || user.Locked)
            {
                return false;
            }

            if (user.Password == password)
            {
                user.WrongAttempts = 0;
                return true;
            }

            // For example, after two misses WrongAttempts is 2, and a third miss makes it 3 and
            // sets Locked. A correct password in between resets the count to 0.
            user.Locked = ++user.WrongAttempts >= 3;
            return false;
        }
    }

    internal class FakeRoles : IRolesWrapper
    {
        public readonly Dictionary<string, List<string>> UserRoles = new Dictionary<string, List<string>>();

        public IEnumerable<string> GetAllRoles() { return new[] { "Administrator", "Operator" }; }
        public void AddUserToRole(string userName, string role) { throw new NotSupportedException(); }
        public void RemoveUserFromRole(string userName, string role) { throw new NotSupportedException(); }

        public IEnumerable<string> GetRolesForUser(string userName)
        {
            List<string> roles;
            // Returns a new array, so callers cannot change the stored list; an unknown user gets
            // an empty array.
            return this.UserRoles.TryGetValue(userName, out roles) ? roles.ToArray() : new string[0];
        }
    }

    /// <summary>The profiles of all users, with the defaults the profile configuration gives.</summary>
    internal class FakeProfiles : IProfileBaseWrapper
    {
        /// <summary>
        /// Maps each user name to that user's field values, shared by every view Create returns for
        /// that user.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, object>> profiles = new Dictionary<string, Dictionary<string, object>>();
        /// <summary>
        /// Set only on the per-user views that Create returns.
        /// </summary>
        private readonly Dictionary<string, object> values;

        public FakeProfiles()
        {
        }

        private FakeProfiles(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public IProfileBaseWrapper Create(string userName)
        {
            Dictionary<string, object> userValues;
            if (!this.profiles.TryGetValue(userName, out userValues))
            {
                // On first access a user gets defaults: empty first and last names, a password
                // that has not expired, and an empty history.
                userValues = new Dictionary<string, object>
                {
                    { ProfileFields.FirstName, string.Empty },
                    { ProfileFields.LastName, string.Empty },
                    { ProfileFields.PasswordExpired, false },
                    { ProfileFields.PasswordHistory, new PasswordHistory() }
                };
                this.profiles.Add(userName, userValues);
            }

            // Each call returns a new view over the same dictionary, so values set through one
            // view appear in later views for that user.
            return new FakeProfiles(userValues);
        }

        public void Save() { }
        /// <summary>
        /// Reading a field that was never set throws KeyNotFoundException, while writing adds it.
        /// </summary>
        public object GetPropertyValue(string propertyName) { return this.values[propertyName]; }
        public void SetPropertyValue(string propertyName, object value) { this.values[propertyName] = value; }
    }

    internal class FakeSecurityConfiguration : ISecurityConfiguration
    {
        public string ApplicationName { get { return null; } }
        public string ApplicationVersion { get { return null; } }
        public Uri ApplicationLogoIcon { get { return null; } }
        public string LoginApplicationName { get { return null; } }
        public TimeSpan AutoLockTimeSpan { get { return TimeSpan.Zero; } }
        public string LastLoggedInUser { get; set; }
        public PasswordPolicyType PasswordPolicyType { get { return PasswordPolicyType.Strict; } }
        /// <summary>
        /// Two earlier passwords are kept, which the password-history expectations in the
        /// authentication tests depend on.
        /// </summary>
        public int PasswordHistoryCount { get { return 2; } }
    }

    /// <summary>
    /// A container as the application sets it up: the module's registrations with the
    /// membership, role and profile stores replaced by the fakes.
    /// </summary>
    internal class FakeUserStore
    {
        public readonly FakeMembership Membership = new FakeMembership();
        public readonly FakeRoles Roles = new FakeRoles();
        public readonly FakeProfiles Profiles = new FakeProfiles();
        public readonly IUnityContainer Container = new UnityContainer();

        public FakeUserStore()
        {
            this.Container.RegisterInstance<ISecurityConfiguration>(new FakeSecurityConfiguration());
            new QiaAuthModule(this.Container).Initialize();
            // These registrations come after Initialize so that they replace the module's
            // registrations for the same interfaces.
            this.Container.RegisterInstance<IMembershipWrapper>(this.Membership);
            this.Container.RegisterInstance<IRolesWrapper>(this.Roles);
            this.Container.RegisterInstance<IProfileBaseWrapper>(this.Profiles);
        }

        /// <summary>
        /// Adds the user and the user's role list; adding a user name a second time makes
        /// Dictionary.Add throw. The user is returned so a test can adjust its flags.
        /// </summary>
        public FakeMembershipUser Add(string userName, string password, params string[] roles)
        {
            var user = new FakeMembershipUser(userName, password);
            this.Membership.Users.Add(userName, user);
            this.Roles.UserRoles.Add(userName, roles.ToList());
            return user;
        }
    }
}
