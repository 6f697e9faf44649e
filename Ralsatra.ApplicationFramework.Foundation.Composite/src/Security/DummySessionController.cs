/*
 * Runs a session lifecycle for the composite application as a Stateless state machine over three
 * states, with an authentication step that accepts every input and returns the same user and two
 * roles. StartNewSession, StartNewServiceUserSession, LockSession, UnlockSession and EndSession
 * check the current state, then fire a trigger. The private On* helpers update CurrentSession,
 * start or stop the shared timeout timer and publish a SessionStateChangedEvent. A timeout from
 * the timer fires the lock trigger, and NotifyUserActivity resets the timer's idle count.
 */
using System;
using Stateless;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Resources;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;
using Ralsatra.GalteLin.Model;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    public partial class DummySessionController : ServiceBase, ISessionController, IDisposable
    {
        #region ctor, dtor, members and so forth

        /// <summary>
        /// Both OpenSession and LockedSession count as an active session in IsSessionActive; only
        /// NoSession means no session is attached.
        /// </summary>
        internal enum SessionControllerState
        {
            NoSession,
            OpenSession,
            LockedSession
        }

        /// <summary>
        /// The triggers fired by the public methods and by OnTimeout.
        /// </summary>
        internal enum SessionControllerStateTrigger
        {
            StartSession,
            EndSession,
            LockSession,
            UnlockSession,
        }

        private readonly IUserRepository userRepository;
        private readonly ITimeoutTimer timeoutTimer;
        
        /// <summary>
        /// Holds the only session state; every public method and property reads it or fires
        /// triggers on it.
        /// </summary>
        private StateMachine<SessionControllerState, SessionControllerStateTrigger> stateMachine;
        /// <summary>
        /// Carries the user and mode from the start methods to OnStartSessionTriggered, because the
        /// StartSession trigger is fired without arguments.
        /// </summary>
        private StartSessionTriggerParameter startSessionTriggerParameter;

        private UserInfo dummyUser;
        private void CreateDummyUser() 
        {
            dummyUser = new UserInfo("janeDoe", DateTime.Now, true);
        }
        
        public DummySessionController(
            IEventAggregator eventAggregator,
            IRalsatraLoggerFacade logger,
            IUserRepository userRepository,
            ITimeoutTimer timeoutTimer)
            : base(eventAggregator, logger)
        {
            this.userRepository = userRepository;
            this.timeoutTimer = timeoutTimer;
            // Subscribes before any session exists; the timer only raises Timeout after Start,
            // which happens when a session begins.
            this.timeoutTimer.Timeout += OnTimeout;
            
            // Must run before any public method is used, since each of them reads or fires the
            // state machine.
            this.ConfigureStateMachine();

            this.CreateDummyUser();
        }
        
        public Session CurrentSession { get; private set; }

        public AuthenticationResult StartNewSession(ApplicationMode applicationMode, string userName, PasswordWrapper password)
        {
            // A new session may replace a locked one but not an open one; an open session must be
            // ended first.
            if (this.stateMachine.State != SessionControllerState.NoSession && this.stateMachine.State != SessionControllerState.LockedSession)
            {
                throw new InvalidOperationException(TechnicalMessages.SessionController_CannotStartNewSessionException);
            }

            var authenticationResult = this.Authenticate(applicationMode, userName, password);
            // On a failed result no trigger fires and the state is unchanged; the result still
            // goes back to the caller.
            if (authenticationResult.Status == AuthenticationStatus.Successfull)
            {
                // Set before firing so that the StartSession handling can read the user and mode
                // from this field.
                this.startSessionTriggerParameter = new StartSessionTriggerParameter()
                {
                    UserInfo = authenticationResult.UserInformation,
                    ApplicationMode = applicationMode
                };
                this.stateMachine.Fire(SessionControllerStateTrigger.StartSession);
            }
            
            return authenticationResult;
        }
        
        public AuthenticationResult StartNewServiceUserSession(ApplicationMode applicationMode, string pin, string fileName)
        {
            if (this.stateMachine.State != SessionControllerState.NoSession && this.stateMachine.State != SessionControllerState.LockedSession)
            {
                throw new InvalidOperationException(TechnicalMessages.SessionController_CannotStartNewSessionException);
            }
            
            // Resolves to the pin/file overload of Authenticate, not the user-name one, because
            // the last argument is a string.
            var authenticationResult = this.Authenticate(applicationMode, pin, fileName);
            if (authenticationResult.Status == AuthenticationStatus.Successfull)
            {
                this.startSessionTriggerParameter = new StartSessionTriggerParameter()
                {
                    UserInfo = authenticationResult.UserInformation,
                    ApplicationMode = applicationMode
                };
                this.stateMachine.Fire(SessionControllerStateTrigger.StartSession);
            }
            
            return authenticationResult;
        }
        
        public AuthenticationResult HasMoreOrEqualRightsThanCurrentUser(string userName, PasswordWrapper passwordWrapper)
        {
            // Only an open session can be checked; a locked session throws here.
            if (this.stateMachine.State != SessionControllerState.OpenSession)
            {
                throw new InvalidOperationException(TechnicalMessages.SessionController_CannotCheckRightsException);
            }

            // Reuses the mode of the current session, so the check runs under the same application
            // mode as the signed-in user.
            return this.Authenticate(this.CurrentSession.Mode, userName, passwordWrapper);
        }
        
        public void EndSession()
        {
            // Whether ending is allowed depends on the transitions permitted from the current
            // state, not on a fixed check here.
            if (!this.stateMachine.CanFire(SessionControllerStateTrigger.EndSession))
            {
                throw new InvalidOperationException(TechnicalMessages.SessionController_CannotEndSessionException);
            }

            this.stateMachine.Fire(SessionControllerStateTrigger.EndSession);
        }

        public AuthenticationResult UnlockSession(string userName, PasswordWrapper password)
        {
            if (!this.stateMachine.CanFire(SessionControllerStateTrigger.UnlockSession))
            {
                throw new InvalidOperationException(TechnicalMessages.SessionController_CannotUnlockSessionException);
            }

            if (userName != this.CurrentSession.CurrentUser.UserName)
            {
                throw new NotImplementedException();
            }

            var authenticationResult = this.Authenticate(CurrentSession.Mode, userName, password);
            // The session stays locked unless authentication succeeds.
            if (authenticationResult.Status == AuthenticationStatus.Successfull)
            {
                this.stateMachine.Fire(SessionControllerStateTrigger.UnlockSession);
            }

            return authenticationResult;
        }

        public void LockSession()
        {
            if (!this.stateMachine.CanFire(SessionControllerStateTrigger.LockSession))
            {
                throw new InvalidOperationException(TechnicalMessages.SessionController_CannotUnlockSessionException);
            }

            this.stateMachine.Fire(SessionControllerStateTrigger.LockSession);
        }

        /// <summary>
        /// Called on the timer's callback thread, not the caller's thread, so the lock transition
        /// and its events run there.
        /// </summary>
        private void OnTimeout(object sender, EventArgs eventArgs)
        {
            this.stateMachine.Fire(SessionControllerStateTrigger.LockSession);
        }

        /// <summary>
        /// Ignores all arguments and always returns a successful result for the same fixed user
        /// with two fixed roles, so every start, unlock or rights check succeeds.
        /// </summary>
        private AuthenticationResult Authenticate(ApplicationMode applicationMode, string userName, PasswordWrapper password)
        {
            var userRoles = new[] { "Role1", "Role2" };
            
            var result = new AuthenticationResult(
                AuthenticationStatus.Successfull,
                new UserInfo("janeDoe", DateTime.Now, true),
                userRoles);
            return result;
        }

        /// <summary>
        /// Same fixed successful result as the user-name overload; pin and file name are not read.
        /// </summary>
        private AuthenticationResult Authenticate(ApplicationMode applicationMode, string pin, string filename)
        {
            var userRoles = new[] { "Role1", "Role2" };

            var result = new AuthenticationResult(
                AuthenticationStatus.Successfull,
                new UserInfo("janeDoe", DateTime.Now, true),
                userRoles);
            return result;
        }

        public bool IsSessionActive
        {
            get
            {
                return this.stateMachine.State == SessionControllerState.OpenSession || this.stateMachine.State == SessionControllerState.LockedSession;
            }
        }

        public bool IsSessionLocked
        {
            get
            {
                return this.stateMachine.State == SessionControllerState.LockedSession;
            }
        }

        /// <summary>
        /// Returns true for every permission string, including null or empty.
        /// </summary>
        public bool CurrentUserHasPermission(string permission)
        {
            return true;
        }

        /// <summary>
        /// Clears the idle count so the timeout is measured from this moment.
        /// </summary>
        public void NotifyUserActivity()
        {
            this.timeoutTimer.Reset();
        }

        public void RaiseAuthenticationSuccessfulEvent()
        {
            return;
        }

        #endregion

        #region IDisposable Support

        private bool disposed = false;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path touches the timer and session; from the finalizer only the flag
        /// is set, because the timer may already be finalized. No state events are published on
        /// dispose.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.timeoutTimer.Dispose();
                    this.timeoutTimer.Timeout -= OnTimeout;
                    this.CurrentSession = null;
                }

                this.disposed = true;
            }
        }

        ~DummySessionController()
        {
            this.Dispose(false);
        }

        #endregion

        #region State Machine and Helper methods

        private void LogState()
        {
            // Logs the current state at trace level; the state is passed as the message argument.
            var message = new RalsatraMessage(LogMessages.MessageKeys.SessionController_ChangedToStateLogMessage, this.stateMachine.State);
            this.Logger.Log(RalsatraLogLevel.Trace, RalsatraLogCategory.BusinessLogic, message);
        }

        private void OnSessionEnded()
        {
            // Order of events is crucial: First, detach session from current instance, then notify everyone
            this.timeoutTimer.Stop();
            // With TimeoutTimer, Stop throws if the timer is not running, so ending a session
            // needs a running timer.
            this.CurrentSession = null;
            this.EventAggregator.GetEvent<SessionStateChangedEvent>().Publish(new SessionStateChangedEventArgument(RalsatraSessionState.SessionEnded));
        }

        private void OnSessionUnlocked()
        {
            // Restarts the one-day limit with a fresh idle count; TimeoutTimer.Start throws if
            // still running, which OnSessionLocked prevents by stopping it first.
            timeoutTimer.Start(TimeSpan.FromDays(1));
            this.EventAggregator.GetEvent<SessionStateChangedEvent>().Publish(new SessionStateChangedEventArgument(RalsatraSessionState.SessionUnlocked));
        }

        private void OnSessionLocked()
        {
            // Stopping also resets the idle count, so no timeout is raised while locked.
            this.timeoutTimer.Stop();
            this.EventAggregator.GetEvent<SessionStateChangedEvent>().Publish(new SessionStateChangedEventArgument(RalsatraSessionState.SessionLocked));
        }

        private void OnNewSessionStarted(UserInfo user, ApplicationMode mode)
        {
            // Order of events is crucial: First, attach session to current instance, then notify everyone
            this.CurrentSession = new Session(user, mode);
            // One day of inactivity: with the timer's 60-second tick this is 1440 ticks before
            // Timeout.
            this.timeoutTimer.Start(TimeSpan.FromDays(1));
            this.EventAggregator.GetEvent<SessionStateChangedEvent>().Publish(new SessionStateChangedEventArgument(RalsatraSessionState.SessionStarted));
        }

        private void OnStartSessionTriggered()
        {
            this.OnNewSessionStarted(this.startSessionTriggerParameter.UserInfo, this.startSessionTriggerParameter.ApplicationMode);
        }

        #endregion

        #region Nested types

        private class StartSessionTriggerParameter
        {
            public UserInfo UserInfo { get; set; }
            public ApplicationMode ApplicationMode { get; set; }
        }
        #endregion
    }
}
