/*
 * Tests the password history service on its own, with minimal fakes in a fresh container. The
 * membership knows one user, the profile returns itself for any user name and keeps values between
 * calls, and the configuration keeps one earlier password. AddPasswordToHistory and
 * IsPasswordAlreadyUsed meet only through the PasswordHistory profile value, so both must reach
 * the same Profile instance. Every other member throws NotSupportedException, so a test fails if
 * the service calls one of them.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using Ralsatra.GalteLin.Wrapper;
using Unity;
using Xunit;

namespace Ralsatra.GalteLin.Tests
{
    public class PasswordHistoryServiceTests
    {
        /// <summary>
        /// An empty subclass is enough to give GetUser a non-null result for the known user.
        /// </summary>
        private class KnownUser : MembershipUser
        {
        }

        private class Membership : IMembershipWrapper
        {
            public MembershipUserCollection GetAllUsers() { throw new NotSupportedException(); }
            /// <summary>
            /// Only this one name gives a user; every other name gives null, and the last test
            /// expects ArgumentException for it.
            /// </summary>
            public MembershipUser GetUser(string userName) { return userName == "jdoe" ? new KnownUser() : null; }
            public MembershipUser CreateUser(string userName, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, out MembershipCreateStatus status) { throw new NotSupportedException(); }
            public void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
            public void DeleteUser(string userName) { throw new NotSupportedException(); }
            public bool ValidateUser(string username, string password) { throw new NotSupportedException(); }
            public int MinRequiredPasswordLength { get { throw new NotSupportedException(); } }
            public int MinRequiredNonAlphanumericCharacters { get { throw new NotSupportedException(); } }
        }

        // The profile of the one known user; it keeps its values between calls, as the profile
        // provider does.
        private class Profile : IProfileBaseWrapper
        {
            /// <summary>
            /// The history starts as a single empty object that every call reads and changes.
            /// </summary>
            private readonly Dictionary<string, object> values = new Dictionary<string, object>
            {
                { ProfileFields.PasswordHistory, new PasswordHistory() }
            };

            /// <summary>
            /// Returning this means every user name shares the same values, which is enough with
            /// one known user.
            /// </summary>
            public IProfileBaseWrapper Create(string userName) { return this; }
            public void Save() { }
            public object GetPropertyValue(string propertyName) { return this.values[propertyName]; }
            public void SetPropertyValue(string propertyName, object value) { this.values[propertyName] = value; }
        }

        private class Configuration : ISecurityConfiguration
        {
            public string ApplicationName { get { return null; } }
            public string ApplicationVersion { get { return null; } }
            public Uri ApplicationLogoIcon { get { return null; } }
            public string LoginApplicationName { get { return null; } }
            public TimeSpan AutoLockTimeSpan { get { return TimeSpan.Zero; } }
            public string LastLoggedInUser { get; set; }
            public PasswordPolicyType PasswordPolicyType { get { return PasswordPolicyType.Strict; } }
            /// <summary>
            /// Besides the current password, one earlier password is kept, which the second test
            /// depends on.
            /// </summary>
            public int PasswordHistoryCount { get { return 1; } }
        }

        private static PasswordHistoryService CreateService()
        {
            var container = new UnityContainer();
            container.RegisterInstance<IMembershipWrapper>(new Membership());
            container.RegisterInstance<IProfileBaseWrapper>(new Profile());
            // The configuration goes straight to the constructor rather than through the
            // container.
            return new PasswordHistoryService(container, new Configuration());
        }

        [Fact]
        public void PasswordStillInHistoryIsRefused()
        {
            var service = CreateService();
            service.AddPasswordToHistory("jdoe", "Secret#1");

            Assert.True(service.IsPasswordAlreadyUsed("jdoe", "Secret#1"));
            Assert.False(service.IsPasswordAlreadyUsed("jdoe", "Secret#2"));
        }

        [Fact]
        public void HistoryKeepsTheCurrentAndHistorySizeEarlierPasswords()
        {
            var service = CreateService();
            service.AddPasswordToHistory("jdoe", "Secret#1");
            service.AddPasswordToHistory("jdoe", "Secret#2");
            // After three additions with a history count of one, Secret#3 is current, Secret#2 is
            // the one earlier password kept, and Secret#1 has dropped out.
            service.AddPasswordToHistory("jdoe", "Secret#3");

            Assert.False(service.IsPasswordAlreadyUsed("jdoe", "Secret#1"));
            Assert.True(service.IsPasswordAlreadyUsed("jdoe", "Secret#2"));
        }

        [Fact]
        public void UnknownUserIsRefused()
        {
            var service = CreateService();

            Assert.Throws<ArgumentException>(() => service.IsPasswordAlreadyUsed("nobody", "Secret#1"));
            Assert.Throws<ArgumentException>(() => service.AddPasswordToHistory("nobody", "Secret#1"));
        }
    }
}
