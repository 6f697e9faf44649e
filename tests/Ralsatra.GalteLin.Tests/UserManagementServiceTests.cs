/*
 * Tests the user management service over the fake user store, seeded with an approved
 * Administrator and an unapproved Operator. It checks that the user list combines membership,
 * profile and role data. It checks that activation both approves and unlocks, so the
 * authentication service from the same container then signs the user in. It also checks that
 * forcing expiration turns the next correct sign-in into PasswordExpired.
 */
using System;
using System.Linq;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using Unity;
using Xunit;

namespace Ralsatra.GalteLin.Tests
{
    public class UserManagementServiceTests
    {
        private readonly FakeUserStore store = new FakeUserStore();
        private readonly IUserManagementService service;

        public UserManagementServiceTests()
        {
            this.store.Add("admin", "secret1", "Administrator");
            this.store.Add("jdoe", "secret1", "Operator").Approved = false;
            this.service = this.store.Container.Resolve<IUserManagementService>();
        }

        [Fact]
        public void ListsAllUsersWithTheirProfileAndRoles()
        {
            this.store.Profiles.Create("jdoe").SetPropertyValue(ProfileFields.LastName, "Doe");

            var jdoe = this.service.AllUsers.Single(user => user.UserName == "jdoe");

            Assert.Equal("Doe", jdoe.LastName);
            Assert.False(jdoe.IsActivated);
            // The order comes from the fake membership's dictionary and is not relied on, so the
            // names are sorted before comparing.
            Assert.Equal(new[] { "admin", "jdoe" }, this.service.AllUserNames.OrderBy(name => name).ToArray());
            Assert.Equal(new[] { "Operator" }, this.service.GetRoles("jdoe").ToArray());
            // An unknown name throws ArgumentException rather than giving null.
            Assert.Throws<ArgumentException>(() => this.service.GetUser("nobody"));
        }

        [Fact]
        public void ActivatedUserIsApprovedAndUnlockedAndSignsIn()
        {
            this.store.Membership.Users["jdoe"].Locked = true;

            this.service.ActivateUser("jdoe");

            Assert.True(this.service.IsUserApproved("jdoe"));
            Assert.Equal(AuthenticationStatus.Success, this.store.Container.Resolve<IAuthenticationService>().CheckCredentials("secret1", "jdoe").Status);
        }

        [Fact]
        public void ForcedExpirationMakesTheUserChangeThePassword()
        {
            this.service.ForcePasswordExpiration("admin");

            Assert.Equal(AuthenticationStatus.PasswordExpired, this.store.Container.Resolve<IAuthenticationService>().CheckCredentials("secret1", "admin").Status);
        }
    }
}
