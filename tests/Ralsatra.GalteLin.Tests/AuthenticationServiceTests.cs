/*
 * Runs sign-in, password change and password reset through the authentication service, resolved
 * from a container the fake user store builds, so all of it works on in-memory membership, role
 * and profile data. Each test gets a fresh store seeded with one approved Operator account that
 * has a mail address. The expected statuses depend on rules in the fakes: the third wrong password
 * in a row locks an account, a new password under six characters is refused, and the configuration
 * keeps two earlier passwords.
 */
using System.Linq;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using Unity;
using Xunit;

namespace Ralsatra.GalteLin.Tests
{
    public class AuthenticationServiceTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so accounts and lock state never carry over
        /// between tests.
        /// </summary>
        private readonly FakeUserStore store = new FakeUserStore();
        private readonly IAuthenticationService service;

        public AuthenticationServiceTests()
        {
            // Mail is set on the fake user itself, and that is the value the first test expects
            // back as Email.
            this.store.Add("jdoe", "secret1", "Operator").Mail = "jdoe@example.com";
            this.service = this.store.Container.Resolve<IAuthenticationService>();
        }

        [Fact]
        public void RightPasswordSignsInWithTheUsersRolesAndProfile()
        {
            // The profile is created through the same fake the service uses, and it is keyed by
            // user name, so the service's own profile lookup sees this first name.
            this.store.Profiles.Create("jdoe").SetPropertyValue(ProfileFields.FirstName, "John");

            var result = this.service.CheckCredentials("secret1", "jdoe");

            Assert.Equal(AuthenticationStatus.Success, result.Status);
            Assert.Equal(new[] { "Operator" }, result.Roles.ToArray());
            Assert.Equal("jdoe", result.UserInformation.UserName);
            Assert.Equal("John", result.UserInformation.FirstName);
            Assert.Equal("jdoe@example.com", result.UserInformation.Email);
        }

        [Fact]
        public void SignInIsRefusedWithTheReasonOfTheAccount()
        {
            // No roles are given, so the fake role store keeps an empty list for this user.
            this.store.Add("norole", "secret1");
            this.store.Add("inactive", "secret1", "Operator").Approved = false;

            Assert.Equal(AuthenticationStatus.InvalidUserNameOrPassword, this.service.CheckCredentials("secret1", "nobody").Status);
            Assert.Equal(AuthenticationStatus.NoRolesAssigned, this.service.CheckCredentials("secret1", "norole").Status);
            Assert.Equal(AuthenticationStatus.AccountDeactivated, this.service.CheckCredentials("secret1", "inactive").Status);
            // The first two wrong passwords get the ordinary refusal. The third one makes the fake
            // membership lock the account, so even the right password on the following call is
            // refused as locked.
            Assert.Equal(AuthenticationStatus.InvalidUserNameOrPassword, this.service.CheckCredentials("wrong", "jdoe").Status);
            Assert.Equal(AuthenticationStatus.InvalidUserNameOrPassword, this.service.CheckCredentials("wrong", "jdoe").Status);
            Assert.Equal(AuthenticationStatus.PasswordWrongTooManyTimes, this.service.CheckCredentials("wrong", "jdoe").Status);
            Assert.Equal(AuthenticationStatus.PasswordWrongTooManyTimes, this.service.CheckCredentials("secret1", "jdoe").Status);
        }

        [Fact]
        public void ChangedPasswordSignsInAndMayNotBeTakenAgainWhileInHistory()
        {
            var result = this.service.ChangePassword("secret1", "secret2", "jdoe");

            Assert.Equal(AuthenticationStatus.ChangePasswordSuccessful, result.Status);
            Assert.Equal(AuthenticationStatus.Success, this.service.CheckCredentials("secret2", "jdoe").Status);
            // The old password no longer matches after the first change, so changing from it fails
            // like a wrong credential.
            Assert.Equal(AuthenticationStatus.InvalidUserNameOrPassword, this.service.ChangePassword("secret1", "secret3", "jdoe").Status);
            // Reusing the current password and reusing one still in history produce different
            // statuses.
            Assert.Equal(AuthenticationStatus.NewPasswordAlreadyUsedBefore, this.service.ChangePassword("secret2", "secret2", "jdoe").Status);
            Assert.Equal(AuthenticationStatus.ChangePasswordSuccessful, this.service.ChangePassword("secret2", "secret3", "jdoe").Status);
            // With a history count of two, secret2 is still remembered after one more change.
            Assert.Equal(AuthenticationStatus.NewPasswordPartOfPasswordHistory, this.service.ChangePassword("secret3", "secret2", "jdoe").Status);
            // "s4" is shorter than the fake provider's six-character minimum.
            Assert.Equal(AuthenticationStatus.NewPasswordTooWeak, this.service.ChangePassword("secret3", "s4", "jdoe").Status);
        }

        [Fact]
        public void ResetPasswordUnlocksAndMustBeChangedAtTheNextSignIn()
        {
            // The user is locked directly on the fake, which shows that a reset also lifts a lock.
            this.store.Membership.Users["jdoe"].Locked = true;

            Assert.Equal(AuthenticationStatus.ChangePasswordSuccessful, this.service.ResetPassword("temporary", "jdoe").Status);

            var result = this.service.CheckCredentials("temporary", "jdoe");
            // The reset password is accepted but reports PasswordExpired until a normal change is
            // made.
            Assert.Equal(AuthenticationStatus.PasswordExpired, result.Status);
            Assert.Equal(AuthenticationStatus.ChangePasswordSuccessful, this.service.ChangePassword("temporary", "secret2", "jdoe").Status);
            Assert.Equal(AuthenticationStatus.Success, this.service.CheckCredentials("secret2", "jdoe").Status);
        }

        [Fact]
        public void ResetToAPasswordTheProviderRefusesKeepsTheOldOne()
        {
            // The fake user throws for a new password that is too short. The service reports this
            // as too weak, and the old password keeps working.
            Assert.Equal(AuthenticationStatus.NewPasswordTooWeak, this.service.ResetPassword("s4", "jdoe").Status);

            Assert.Equal(AuthenticationStatus.Success, this.service.CheckCredentials("secret1", "jdoe").Status);
        }
    }
}
