/*
 * Drives the session controller through its states with fakes for the timer, the user store and
 * service-user sign-in. Each fake exposes what the controller did to it. The timer records the
 * limit it runs with, the store records the last logged-in user, and every
 * SessionStateChangedEvent is collected into a list. The tests start, lock, unlock, replace and
 * end sessions, then check the controller's state, its permissions, the timer and the published
 * state sequence. Triggers fired outside their state must throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Resources;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using Xunit;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Tests
{
    /// <summary>
    /// Start and Stop assert the opposite state, so if the controller starts or stops the timer
    /// twice in a row the test fails.
    /// </summary>
    internal class FakeTimeoutTimer : ITimeoutTimer
    {
        /// <summary>
        /// Null means stopped. Otherwise it holds the limit passed to the last Start.
        /// </summary>
        public TimeSpan? RunningWith;

        public void Start(TimeSpan timeoutLimit)
        {
            Assert.Null(RunningWith);
            RunningWith = timeoutLimit;
        }

        public void Stop()
        {
            Assert.NotNull(RunningWith);
            RunningWith = null;
        }

        public void Reset() { }
        public bool IsTimerRunning() { return RunningWith != null; }
        public void Dispose() { }
        public event EventHandler<EventArgs> Timeout;
        /// <summary>
        /// Lets a test raise the timeout at a chosen moment instead of waiting.
        /// </summary>
        public void Elapse() { Timeout(this, EventArgs.Empty); }
    }

    /// <summary>Knows the users "jdoe"/"secret" (role Operator) and "admin"/"root" (role Admin).</summary>
    internal class FakeUserStore : IAuthenticationService, IUserManagementService, IPermissionProvider, ISecurityConfiguration
    {
        /// <summary>
        /// Two accounts, each with exactly one role.
        /// </summary>
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string> { { "jdoe", "secret" }, { "admin", "root" } };
        private readonly Dictionary<string, string> roles = new Dictionary<string, string> { { "jdoe", "Operator" }, { "admin", "Admin" } };

        /// <summary>
        /// The password comes before the user name in this signature.
        /// </summary>
        public AuthenticationResult CheckCredentials(string password, string userName)
        {
            string expected;
            // Succeeds only when the user exists and the password matches exactly. The result then
            // carries that user's single role.
            return passwords.TryGetValue(userName, out expected) && expected == password
                ? new AuthenticationResult(AuthenticationStatus.Success, new UserInfo(userName, DateTime.Now, true), new[] { roles[userName] })
                : new AuthenticationResult(AuthenticationStatus.InvalidUserNameOrPassword);
        }

        public IEnumerable<string> GetRoles(string userName) { return new[] { roles[userName] }; }
        /// <summary>
        /// Each role maps to the permission "may:" plus the role name, so an Operator gets
        /// "may:Operator".
        /// </summary>
        public IEnumerable<string> GetPermissions(IEnumerable<string> userRoles) { return userRoles.Select(role => "may:" + role); }

        /// <summary>
        /// This five-minute span is the limit the tests expect the controller to start the timer
        /// with.
        /// </summary>
        public TimeSpan AutoLockTimeSpan { get { return TimeSpan.FromMinutes(5); } }
        /// <summary>
        /// The controller writes this after a normal sign-in. The service-user test checks that it
        /// does not overwrite it.
        /// </summary>
        public string LastLoggedInUser { get; set; }

        /// <summary>
        /// Members these tests do not need throw NotSupportedException, so any unexpected call
        /// fails the test.
        /// </summary>
        public AuthenticationResult ChangePassword(string oldPassword, string newPassword, string userName) { throw new NotSupportedException(); }
        public AuthenticationResult SetPassword(string newPassword, string userName) { throw new NotSupportedException(); }
        public AuthenticationResult ResetPassword(string newPassword, string userName) { throw new NotSupportedException(); }
        public ReadOnlyCollection<UserInfo> AllUsers { get { throw new NotSupportedException(); } }
        public IEnumerable<string> AllUserNames { get { throw new NotSupportedException(); } }
        public IEnumerable<string> AllRoles { get { throw new NotSupportedException(); } }
        public UserInfo GetUser(string userName) { throw new NotSupportedException(); }
        public bool IsUserApproved(string userName) { throw new NotSupportedException(); }
        public void ActivateUser(string userName) { throw new NotSupportedException(); }
        public void ForcePasswordExpiration(string userName) { throw new NotSupportedException(); }
        public void DeleteAccount(string userName) { throw new NotSupportedException(); }
        public bool IsEmailMandatory(IEnumerable<string> userRoles) { throw new NotSupportedException(); }
        public bool CurrentUserHasPermission() { throw new NotSupportedException(); }
        public string ApplicationName { get { throw new NotSupportedException(); } }
        public string ApplicationVersion { get { throw new NotSupportedException(); } }
        public Uri ApplicationLogoIcon { get { throw new NotSupportedException(); } }
        public string LoginApplicationName { get { throw new NotSupportedException(); } }
        public PasswordPolicyType PasswordPolicyType { get { throw new NotSupportedException(); } }
        public int PasswordHistoryCount { get { throw new NotSupportedException(); } }
    }

    /// <summary>Accepts PIN 4711 and "hashes" a PIN by prefixing it.</summary>
    internal class FakeServiceUserAuthentication : IServiceUserAuthenticationService
    {
        /// <summary>
        /// Accepts only "4711". It returns the service user "Service 0" with the role "Service".
        /// </summary>
        public AuthenticationResult CheckCredentials(string pin, string fileName)
        {
            return pin == "4711"
                ? new AuthenticationResult(AuthenticationStatus.Authenticated, new UserInfo("Service 0", DateTime.MinValue, true, true), new[] { "Service" })
                : new AuthenticationResult(AuthenticationStatus.AccessDenied);
        }

        public AuthenticationResult UnlockServiceUserSession(string unlockPin, string sessionPin)
        {
            // Example: unlock PIN "4711" hashes to "hash:4711" and matches a session PIN stored in
            // that form.
            return new AuthenticationResult(GetHashedPin(unlockPin) == sessionPin ? AuthenticationStatus.Authenticated : AuthenticationStatus.AccessDenied);
        }

        public string GetHashedPin(string pin) { return "hash:" + pin; }
    }

    public class SessionControllerTests
    {
        private readonly ApplicationMode closed = new ApplicationMode("Closed", "Closed");
        private readonly FakeTimeoutTimer timer = new FakeTimeoutTimer();
        private readonly FakeUserStore store = new FakeUserStore();
        /// <summary>
        /// Its entries expose the logged message as Item3, which the first test searches.
        /// </summary>
        private readonly RecordingLogger logger = new RecordingLogger();
        /// <summary>
        /// Filled by the event handler in publication order.
        /// </summary>
        private readonly List<RalsatraSessionState> published = new List<RalsatraSessionState>();
        private readonly SessionController controller;

        public SessionControllerTests()
        {
            // The static Locator is set up before any controller exists.
            Locator.Use(new InlineDispatcher(), logger);
            var aggregator = new EventAggregator();
            // In Prism, true keeps a strong reference to the handler, so the subscription cannot
            // be collected while the test runs.
            aggregator.GetEvent<SessionStateChangedEvent>().Subscribe(OnSessionStateChanged, true);
            // The one fake store fills every store-backed constructor parameter.
            controller = new SessionController(aggregator, logger, timer, store, new FakeServiceUserAuthentication(), store, store, store);
        }

        private void OnSessionStateChanged(SessionStateChangedEventArgument argument)
        {
            published.Add(argument.State);
        }

        [Fact]
        public void SessionStartsLocksOnTimeoutUnlocksAndEnds()
        {
            // A successful start publishes Authenticated, starts the timer and records the user
            // name in the store.
            var result = controller.StartNewSession(closed, "jdoe", new PasswordWrapper("secret"));

            Assert.Equal(AuthenticationStatus.Successful, result.Status);
            Assert.True(controller.IsSessionActive);
            Assert.Equal("jdoe", controller.CurrentSession.CurrentUser.UserName);
            // This mode passes a different second argument yet compares equal to the "Closed" mode
            // used at start.
            Assert.True(controller.CurrentSession.Mode == new ApplicationMode("Closed", "Geschlossen"));
            Assert.True(controller.CurrentUserHasPermission("may:Operator"));
            Assert.False(controller.CurrentUserHasPermission("may:Admin"));
            Assert.Equal(TimeSpan.FromMinutes(5), timer.RunningWith);
            Assert.Equal("jdoe", store.LastLoggedInUser);

            // A timeout locks the session and stops the timer, but the session stays active.
            timer.Elapse();
            Assert.True(controller.IsSessionLocked);
            Assert.True(controller.IsSessionActive);
            Assert.Null(timer.RunningWith);

            // A wrong password leaves the session locked.
            Assert.Equal(AuthenticationStatus.InvalidUserNameOrPassword, controller.UnlockSession("jdoe", new PasswordWrapper("wrong")).Status);
            Assert.True(controller.IsSessionLocked);

            Assert.Equal(AuthenticationStatus.Successful, controller.UnlockSession("jdoe", new PasswordWrapper("secret")).Status);
            Assert.False(controller.IsSessionLocked);
            // A successful unlock starts the timer again. The fake's Start would fail if the lock
            // had not stopped it.
            Assert.Equal(TimeSpan.FromMinutes(5), timer.RunningWith);

            // Ending clears the session and its permissions, and stops the timer.
            controller.EndSession();
            Assert.False(controller.IsSessionActive);
            Assert.Null(controller.CurrentSession);
            Assert.False(controller.CurrentUserHasPermission("may:Operator"));
            Assert.Null(timer.RunningWith);

            // One published state for each transition: start, timeout lock, unlock and end.
            Assert.Equal(new[] { RalsatraSessionState.Authenticated, RalsatraSessionState.Locked, RalsatraSessionState.UnLocked, RalsatraSessionState.Terminated }, published.ToArray());
            Assert.Contains(logger.Entries, e => e.Item3 == "Session controller changed to state 'LockedSession'.");
        }

        [Fact]
        public void TriggersOutsideTheirStatesAreRefusedAndAFailedSignInStartsNothing()
        {
            // A failed sign-in returns the store's status and starts no session.
            Assert.Equal(AuthenticationStatus.InvalidUserNameOrPassword, controller.StartNewSession(closed, "jdoe", new PasswordWrapper("wrong")).Status);
            Assert.False(controller.IsSessionActive);
            // Lock and End throw while no session is active.
            Assert.Throws<InvalidOperationException>(() => controller.LockSession());
            Assert.Throws<InvalidOperationException>(() => controller.EndSession());

            controller.StartNewSession(closed, "jdoe", new PasswordWrapper("secret"));
            // With an unlocked session active, both Unlock and a second Start throw.
            Assert.Throws<InvalidOperationException>(() => controller.UnlockSession("jdoe", new PasswordWrapper("secret")));
            Assert.Throws<InvalidOperationException>(() => controller.StartNewSession(closed, "admin", new PasswordWrapper("root")));
            // Only the first successful start published anything; the refused triggers published
            // nothing.
            Assert.Empty(published.Skip(1));
        }

        [Fact]
        public void ALockedSessionCanBeReplacedOrEnded()
        {
            controller.StartNewSession(closed, "jdoe", new PasswordWrapper("secret"));
            controller.LockSession();

            // Starting while locked replaces the user. The permissions then follow the new user's
            // role.
            controller.StartNewSession(closed, "admin", new PasswordWrapper("root"));
            Assert.False(controller.IsSessionLocked);
            Assert.Equal("admin", controller.CurrentSession.CurrentUser.UserName);
            Assert.True(controller.CurrentUserHasPermission("may:Admin"));
            Assert.False(controller.CurrentUserHasPermission("may:Operator"));

            controller.LockSession();
            controller.EndSession();
            Assert.False(controller.IsSessionActive);
            Assert.Null(timer.RunningWith);
            // The replacement publishes Authenticated again. Ending from the locked state is
            // allowed.
            Assert.Equal(new[] { RalsatraSessionState.Authenticated, RalsatraSessionState.Locked, RalsatraSessionState.Authenticated, RalsatraSessionState.Locked, RalsatraSessionState.Terminated }, published.ToArray());
        }

        [Fact]
        public void ServiceUserGetsTheServiceRolePermissionsAndUnlocksWithThePin()
        {
            // Preset so the test can check that a service-user sign-in leaves it unchanged.
            store.LastLoggedInUser = "jdoe";

            // A rejected PIN gives AccessDenied and no session.
            Assert.Equal(AuthenticationStatus.AccessDenied, controller.StartNewServiceUserSession(closed, "1234", "login.xml").Status);
            Assert.False(controller.IsSessionActive);

            controller.StartNewServiceUserSession(closed, "4711", "login.xml");
            Assert.True(controller.CurrentSession.CurrentUser.IsServiceUser);
            // The session keeps the PIN in the fake's hashed form, not as it was typed.
            Assert.Equal("hash:4711", controller.CurrentSession.ServiceUserPin);
            // The expected permission is the store's "may:" mapping applied to
            // Messages.ServiceUserKey.
            Assert.True(controller.CurrentUserHasPermission("may:" + Messages.ServiceUserKey));
            Assert.Equal("jdoe", store.LastLoggedInUser);

            controller.LockSession();
            // Unlocking a service session goes through the PIN check: "1234" hashes to
            // "hash:1234", which does not match "hash:4711".
            Assert.Equal(AuthenticationStatus.AccessDenied, controller.UnlockSession("Service 0", new PasswordWrapper("1234")).Status);
            Assert.Equal(AuthenticationStatus.Authenticated, controller.UnlockSession("Service 0", new PasswordWrapper("4711")).Status);
            Assert.False(controller.IsSessionLocked);
        }
    }
}
