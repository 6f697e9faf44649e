/*
 * Creates the session controller's Stateless state machine and ties entry into each state to one
 * of the class's handlers, with a log entry after each transition. This method creates the
 * machine, so it has to run before any trigger is fired.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    using Stateless;

    public partial class SessionController
    {
        /// <summary>
        /// NoSession -StartSession-> OpenSession -LockSession-> LockedSession -UnlockSession-> OpenSession.
        /// A locked session can also be replaced by a new one (StartSession), and an open or locked
        /// session can be ended (EndSession). Every transition is logged.
        /// </summary>
        private void ConfigureStateMachine()
        {
            // The machine starts in NoSession without entering it, so OnSessionEnded does not run
            // here; calling this again replaces the machine and its state.
            this.stateMachine = new StateMachine<SessionControllerState, SessionControllerStateTrigger>(SessionControllerState.NoSession);

            // Stateless throws by default for a trigger a state does not permit, so NoSession
            // accepts only StartSession.
            this.stateMachine.Configure(SessionControllerState.NoSession)
                .OnEntryFrom(SessionControllerStateTrigger.EndSession, this.OnSessionEnded)
                .Permit(SessionControllerStateTrigger.StartSession, SessionControllerState.OpenSession);

            // OpenSession has no StartSession permit, so a second start while a session is open is
            // rejected until it is locked or ended.
            this.stateMachine.Configure(SessionControllerState.OpenSession)
                .OnEntryFrom(SessionControllerStateTrigger.StartSession, this.OnStartSessionTriggered)
                .OnEntryFrom(SessionControllerStateTrigger.UnlockSession, this.OnSessionUnlocked)
                .Permit(SessionControllerStateTrigger.LockSession, SessionControllerState.LockedSession)
                .Permit(SessionControllerStateTrigger.EndSession, SessionControllerState.NoSession);

            // OnEntry runs on every entry, but only LockSession leads here; StartSession out of
            // this state runs OnStartSessionTriggered, not OnSessionUnlocked.
            this.stateMachine.Configure(SessionControllerState.LockedSession)
                .OnEntry(this.OnSessionLocked)
                .Permit(SessionControllerStateTrigger.UnlockSession, SessionControllerState.OpenSession)
                .Permit(SessionControllerStateTrigger.StartSession, SessionControllerState.OpenSession)
                .Permit(SessionControllerStateTrigger.EndSession, SessionControllerState.NoSession);

            // The transition argument is ignored, so LogState gets no transition details from
            // here.
            this.stateMachine.OnTransitioned(transition => this.LogState());
        }
    }
}
