/*
 * Runs a user's login session as a state machine with three states: no session, open and locked.
 * The start methods check credentials through the regular or the service-user authentication
 * service and, only on success, store the user and mode in a parameter object and fire the
 * StartSession trigger. Ending, locking and unlocking also fire triggers, and the inactivity timer
 * fires LockSession on its own when it times out. The private On methods create or clear the
 * Session, load permissions, start or stop the timer and publish a SessionStateChangedEvent.
 * Permission checks read the list loaded for the current session.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    using System;
    using System.Collections.Generic;

    using Services;

    using global::Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using global::Ralsatra.ApplicationFramework.Foundation.Composite.Resources;
    using static global::Ralsatra.ApplicationFramework.Foundation.Composite.Resources.LogMessages;
    using global::Ralsatra.ApplicationFramework.Foundation.Logging;
    using global::Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;
    using global::Ralsatra.ApplicationFramework.Internationalization;
    using global::Ralsatra.GalteLin.Model;
    using global::Ralsatra.GalteLin.Services;

    using Microsoft.Practices.Composite.Events;

    using Stateless;

    /// <summary>
    /// The session controller.
    /// </summary>
    public partial class SessionController : ServiceBase, ISessionController, IDisposable
    {

        #region Fields

        private readonly ITimeoutTimer timeoutTimer;
        private readonly IAuthenticationService authenticationService;
        private readonly IServiceUserAuthenticationService serviceUserAuthenticationService;
        private readonly ISecurityConfiguration securityConfiguration;
        private readonly IPermissionProvider permissionProvider;
        private readonly IUserManagementService userManagementService;
        /// <summary>
        /// Starts empty and is replaced with a new list on each session start, so permission checks
        /// return false until a session has started.
        /// </summary>
        private List<string> permissions = new List<string>();

        /// <summary>
        /// Built by ConfigureStateMachine in the constructor; every public session operation and
        /// the timeout handler go through this machine's triggers.
        /// </summary>
        private StateMachine<SessionControllerState, SessionControllerStateTrigger> stateMachine;
        /// <summary>
        /// Carries the user, mode and hashed PIN from the start methods to OnStartSessionTriggered,
        /// because the trigger is fired without arguments; each successful authentication
        /// overwrites it.
        /// </summary>
        private StartSessionTriggerParameter startSessionTriggerParameter;

        /// <summary>
        /// Makes Dispose run its cleanup at most once.
        /// </summary>
        private bool disposed;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionController"/> class.
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        /// <param name="timeoutTimer">
        /// The timeout Timer.
        /// </param>
        /// <param name="authenticationService">
        /// The authentication Service.
        /// </param>
        /// <param name="serviceUserAuthenticationService">
        /// The service User Authentication Service.
        /// </param>
        /// <param name="securityConfiguration">
        /// The security Configuration.
        /// </param>
        /// <param name="permissionProvider">
        /// The permission Provider.
        /// </param>
        /// <param name="userManagementService">
        /// The user Management Service.
        /// </param>
        public SessionController(
            IEventAggregator eventAggregator,
            IRalsatraLoggerFacade logger,
            ITimeoutTimer timeoutTimer,
            IAuthenticationService authenticationService,
            IServiceUserAuthenticationService serviceUserAuthenticationService,
            ISecurityConfiguration securityConfiguration,
            IPermissionProvider permissionProvider,
            IUserManagementService userManagementService)
            : base(eventAggregator, logger)
        {
            this.timeoutTimer = timeoutTimer;
            this.authenticationService = authenticationService;
            this.serviceUserAuthenticationService = serviceUserAuthenticationService;
            this.securityConfiguration = securityConfiguration;
            this.permissionProvider = permissionProvider;
            this.userManagementService = userManagementService;

            // Subscribed before the state machine is configured, so an inactivity timeout always
            // reaches OnTimeout and locks the session.
            this.timeoutTimer.Timeout += this.OnTimeout;
            this.ConfigureStateMachine();
        }

        /// <summary>
        /// Passes false so the finalizer leaves the managed timer and session alone and only marks
        /// the instance disposed.
        /// </summary>
        ~SessionController()
        {
            this.Dispose(false);
        }

        #endregion Constructors and Destructors

        #region Public Properties

        public Session CurrentSession { get; private set; }

        #endregion Public Properties

        #region Public Methods and Operators

        public AuthenticationResult StartNewSession(ApplicationMode applicationMode, string userName, PasswordWrapper password)
        {
            AuthenticationResult result;

            // A null wrapper is passed on as a null password instead of being dereferenced.
            if (password == null)
            {
                result = this.authenticationService.CheckCredentials(null, userName);
            }
            else
            {
                var plainTextPassword = password.Password;
                result = this.authenticationService.CheckCredentials(plainTextPassword, userName);
            }

            // Any status other than Successful returns the result unchanged and leaves the session
            // state as it was.
            if (result.Status == AuthenticationStatus.Successful)
            {
                this.startSessionTriggerParameter = new StartSessionTriggerParameter
                {
                    UserInfo = result.UserInformation,
                    ApplicationMode = applicationMode
                };

                // The parameter must be stored before this call because OnStartSessionTriggered
                // reads it; if the configured machine does not permit StartSession in the current
                // state, Stateless throws here after the credentials were already accepted.
                this.stateMachine.Fire(SessionControllerStateTrigger.StartSession);
            }

            return result;
        }

        public AuthenticationResult StartNewServiceUserSession(
            ApplicationMode applicationMode,
            string pin,
            string fileName)
        {
            // Both the PIN and the file name are handed to the service-user check; the session is
            // only started on a Successful status.
            var result = this.serviceUserAuthenticationService.CheckCredentials(pin, fileName);

            if (result.Status == AuthenticationStatus.Successful)
            {
                // The hashed PIN, not the raw one, is kept with the session, and UnlockSession
                // later passes this stored value back for comparison.
                this.startSessionTriggerParameter = new StartSessionTriggerParameter
                {
                    UserInfo = result.UserInformation,
                    ApplicationMode = applicationMode,
                    ServiceUserPin = this.serviceUserAuthenticationService.GetHashedPin(pin)
                };

                this.stateMachine.Fire(SessionControllerStateTrigger.StartSession);
            }

            return result;
        }

        public void EndSession()
        {
            this.stateMachine.Fire(SessionControllerStateTrigger.EndSession);
        }

        public AuthenticationResult UnlockSession(string userName, PasswordWrapper password)
        {
            // Checked before any credential work, so an unlock outside the locked state throws
            // InvalidOperationException without contacting the authentication services.
            if (!this.stateMachine.CanFire(SessionControllerStateTrigger.UnlockSession))
            {
                throw new InvalidOperationException(TechnicalMessages.SessionController_CannotUnlockSessionException);
            }

            AuthenticationResult result;

            // Service users unlock by matching the entered value against the hashed PIN kept in
            // the session; regular users are re-checked by the current session's user name, so
            // another user cannot unlock it under their own name.
            if (this.CurrentSession.CurrentUser.IsServiceUser)
            {
                result = this.serviceUserAuthenticationService.UnlockServiceUserSession(
                    password.Password,
                    this.CurrentSession.ServiceUserPin);
            }
            else
            {
                result = this.authenticationService.CheckCredentials(
                    password.Password,
                    this.CurrentSession.CurrentUser.UserName);
            }

            if (result.Status == AuthenticationStatus.Successful)
            {
                this.stateMachine.Fire(SessionControllerStateTrigger.UnlockSession);
            }

            return result;
        }

        public void LockSession()
        {
            this.stateMachine.Fire(SessionControllerStateTrigger.LockSession);
        }

        #endregion Public Methods and Operators

        #region Public Properties

        /// <summary>
        /// True in OpenSession or LockedSession; for example, after LockSession it stays true, and
        /// only after EndSession, or before any start, is the state NoSession and the result false.
        /// </summary>
        public bool IsSessionActive => (this.stateMachine.State == SessionControllerState.OpenSession) || (this.stateMachine.State == SessionControllerState.LockedSession);

        public bool IsSessionLocked => this.stateMachine.State == SessionControllerState.LockedSession;

        #endregion

        #region Methods

        public bool CurrentUserHasPermission(string permission)
        {
            // Requires both a current session and an exact match in the loaded list; List.Contains
            // uses default string equality, so the match is case-sensitive.
            if ((this.CurrentSession != null) && this.permissions.Contains(permission))
            {
                return true;
            }

            return false;
        }

        public void NotifyUserActivity()
        {
            // Restarts the inactivity countdown; each call pushes the automatic lock back by the
            // full configured span.
            this.timeoutTimer.Reset();
        }

        public void RaiseAuthenticationSuccessfulEvent()
        {
            // Publishes the event with the shared empty argument and does not change the session
            // state.
            this.EventAggregator.GetEvent<AuthenticationSuccessfulEvent>().Publish(EmptyEventArgument.Empty);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Cleanup already ran, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // A second call does nothing, which also keeps the timer from being disposed twice.
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.timeoutTimer.Dispose();
                    this.timeoutTimer.Timeout -= this.OnTimeout;
                    this.CurrentSession = null;
                }

                this.disposed = true;
            }
        }

        /// <summary>
        /// The on timeout.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="eventArgs">
        /// The event args.
        /// </param>
        private void OnTimeout(object sender, EventArgs eventArgs)
        {
            // Uses the same trigger as LockSession, so a timeout behaves exactly like a manual
            // lock.
            this.stateMachine.Fire(SessionControllerStateTrigger.LockSession);
        }

        /// <summary>
        /// The log state.
        /// </summary>
        private void LogState()
        {
            // Records the machine's current state at Debug level.
            var message = new RalsatraMessage(
                MessageKeys.SessionController_ChangedToStateLogMessage,
                this.stateMachine.State);
            this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.General, message);
        }

        /// <summary>
        /// The on session ended.
        /// </summary>
        private void OnSessionEnded()
        {
            // The timer is stopped only when it is running.
            if (this.timeoutTimer.IsTimerRunning())
            {
                this.timeoutTimer.Stop();
            }

            // Clearing the session makes CurrentUserHasPermission return false from now on,
            // whatever the permission list still holds.
            this.CurrentSession = null;

            this.EventAggregator.GetEvent<SessionStateChangedEvent>()
                .Publish(new SessionStateChangedEventArgument(RalsatraSessionState.SessionEnded));
        }

        /// <summary>
        /// The on session unlocked.
        /// </summary>
        private void OnSessionUnlocked()
        {
            // Starts the timer again with the full configured span rather than any time left over
            // from before the lock.
            this.timeoutTimer.Start(this.securityConfiguration.AutoLockTimeSpan);
            this.EventAggregator.GetEvent<SessionStateChangedEvent>()
                .Publish(new SessionStateChangedEventArgument(RalsatraSessionState.SessionUnlocked));
        }

        /// <summary>
        /// The on session locked.
        /// </summary>
        private void OnSessionLocked()
        {
            // Stopped while locked so no further timeouts fire until the session is unlocked.
            this.timeoutTimer.Stop();
            this.EventAggregator.GetEvent<SessionStateChangedEvent>()
                .Publish(new SessionStateChangedEventArgument(RalsatraSessionState.SessionLocked));
        }

        /// <summary>
        /// The on new session started.
        /// </summary>
        /// <param name="user">
        /// The user.
        /// </param>
        /// <param name="mode">
        /// The mode.
        /// </param>
        /// <param name="pin">
        /// The pin.
        /// </param>
        private void OnNewSessionStarted(UserInfo user, ApplicationMode mode, string pin)
        {
            // Replaces any previous session object and starts the auto-lock countdown before
            // permissions are loaded.
            this.CurrentSession = new Session(user, mode);
            this.timeoutTimer.Start(this.securityConfiguration.AutoLockTimeSpan);
            
            if (user.IsServiceUser)
            {
                this.CurrentSession.ServiceUserPin = pin;
                // Service users get their permissions from a single fixed role key rather than
                // from the user management service.
                IList<string> serviceUserRoleList = new List<string>();
                serviceUserRoleList.Add(Messages.ServiceUserKey);
                this.permissions =
                    new List<string>(this.permissionProvider.GetPermissions(serviceUserRoleList));
            }
            else
            {
                // Regular users' roles are looked up by user name and mapped to permissions; only
                // regular users are recorded as the last logged-in user.
                this.permissions = new List<string>(
                    this.permissionProvider.GetPermissions(
                        this.userManagementService.GetRoles(this.CurrentSession.CurrentUser.UserName)));
                this.securityConfiguration.LastLoggedInUser = user.UserName;
            }

            // Published after the session and permissions are set, so subscribers can query
            // permissions as soon as they receive the event.
            this.EventAggregator.GetEvent<SessionStateChangedEvent>()
                .Publish(new SessionStateChangedEventArgument(RalsatraSessionState.SessionStarted));
        }

        private void OnStartSessionTriggered()
        {
            // Reads the values stored by the start method that fired StartSession; for a regular
            // user ServiceUserPin is null.
            this.OnNewSessionStarted(
                this.startSessionTriggerParameter.UserInfo,
                this.startSessionTriggerParameter.ApplicationMode,
                this.startSessionTriggerParameter.ServiceUserPin);
        }

        /// <summary>
        /// Holds the start data between authentication and the state handler.
        /// </summary>
        private class StartSessionTriggerParameter
        {
            public UserInfo UserInfo { get; set; }

            public ApplicationMode ApplicationMode { get; set; }

            public string ServiceUserPin { get; set; }
        }

        #endregion

        #region Enums

        /// <summary>
        /// The three states the session state machine moves between.
        /// </summary>
        internal enum SessionControllerState
        {
            NoSession,

            OpenSession,

            LockedSession
        }

        /// <summary>
        /// The triggers fired by the public methods and by the timeout handler.
        /// </summary>
        internal enum SessionControllerStateTrigger
        {
            StartSession,

            EndSession,

            LockSession,

            UnlockSession
        }

        #endregion
    }
}
