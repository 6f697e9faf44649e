/*
 * Exposes the session and application commands (log on, service log on, log off, lock, unlock,
 * exit, shutdown, new session, change password) as RalsatraCommand properties built in the
 * constructor. Each command's enabled state comes from the session controller's IsSessionActive
 * and IsSessionLocked and from the current user. All nine commands re-raise CanExecuteChanged
 * whenever a SessionStateChangedEvent arrives through the event aggregator. Executing a command
 * mostly resolves a dialog view model from the Unity container and shows it. Log off and lock
 * first ask the user for confirmation, and log off goes on to run the log on command.
 */
using System.Collections.Generic;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Security;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// Defines application commands.
    /// </summary>
    public class ApplicationCommands : IApplicationCommands
    {
        private readonly IEventAggregator eventAggregator;
        private readonly ISessionController sessionController;
        /// <summary>
        /// Dialog view models and services are resolved from this container at execution time, not
        /// injected up front.
        /// </summary>
        private readonly IUnityContainer container;

        public ApplicationCommands(
            IUnityContainer container,
            ISessionController sessionController,
            IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            this.sessionController = sessionController;
            this.container = container;
            
            // The commands must exist before the subscription and the re-evaluation below, because
            // ReevaluateCommandsCanExecute dereferences every command property and would throw on
            // a null one.
            CreateLocalCommands();

            // Register to session state changes.
            eventAggregator.GetEvent<SessionStateChangedEvent>().Subscribe(OnSessionStateChanged);

            // The first CanExecuteChanged is raised right away so that bound controls pick up the
            // session state as it is at construction.
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// The event payload is ignored; any session state change re-evaluates all commands.
        /// </summary>
        private void OnSessionStateChanged(SessionStateChangedEventArgument obj)
        {
            ReevaluateCommandsCanExecute();
        }

        private void CreateLocalCommands()
        {
            LogOnCommand = new RalsatraCommand(null, OnLogOnCommand, OnLogOnCommandCanExecute);
            LogOffCommand = new RalsatraCommand(null, OnLogOffCommand, OnLogOffCommandCanExecute);
            LockCommand = new RalsatraCommand(null, OnLockCommand, OnLockCommandCanExecute);
            UnlockCommand = new RalsatraCommand(null, OnUnlockCommand, OnUnlockCommandCanExecute);
            ExitCommand = new RalsatraCommand(null, OnExitCommand, OnExitCommandCanExecute);
            ShutdownCommand = new RalsatraCommand(null, OnShutdownCommand, OnShutdownCommandCanExecute);
            NewSessionCommand = new RalsatraCommand(null, OnNewSessionCommand, OnNewSessionCommandCanExecute);
            ChangePasswordCommand = new RalsatraCommand(null, OnChangePasswordCommand, OnChangePasswordCanExecute);
            ServiceLogOnCommand = new RalsatraCommand(null, OnServiceLogOnCommand, OnServiceLogOnCommandCanExecute);
        }

        /// <summary>
        /// Must list every command property; a command left out here would keep a stale enabled
        /// state after log on, lock or log off.
        /// </summary>
        private void ReevaluateCommandsCanExecute()
        {
            LogOnCommand.RaiseCanExecuteChanged();
            LogOffCommand.RaiseCanExecuteChanged();
            LockCommand.RaiseCanExecuteChanged();
            UnlockCommand.RaiseCanExecuteChanged();
            ExitCommand.RaiseCanExecuteChanged();
            ShutdownCommand.RaiseCanExecuteChanged();
            NewSessionCommand.RaiseCanExecuteChanged();
            ChangePasswordCommand.RaiseCanExecuteChanged();
            ServiceLogOnCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets or sets the log on command.
        /// </summary>
        /// <value>The log on command.</value>
        public RalsatraCommand LogOnCommand { get; private set; }

        private void OnLogOnCommand(EmptyCommandArgument obj)
        {
            var viewModel = container.Resolve<IAuthenticationDialogViewModel>();
            viewModel.Show();
        }

        private bool OnLogOnCommandCanExecute(EmptyCommandArgument arg)
        {
            // Log on is offered only while no session is active; service log on uses the same
            // rule.
            return !sessionController.IsSessionActive;
        }

         /// <summary>
        /// Gets or sets the service log on command.
        /// </summary>
        /// <value>The service log on command.</value>
        public RalsatraCommand ServiceLogOnCommand { get; private set; }

        private void OnServiceLogOnCommand(EmptyCommandArgument obj)
        {
            var viewModel = container.Resolve<IServiceUserAuthenticationDialogViewModel>();
            viewModel.Show();
        }

        private bool OnServiceLogOnCommandCanExecute(EmptyCommandArgument arg)
        {
            return !sessionController.IsSessionActive;
        }
        /// <summary>
        /// Gets or sets the log off command.
        /// </summary>
        /// <value>The log off command.</value>
        public RalsatraCommand LogOffCommand { get; private set; }

        private void OnLogOffCommand(EmptyCommandArgument obj)
        {
            var applicationManager = container.Resolve<IApplicationManager>();
            // The body text is built up in steps: the base confirmation text, plus the active run
            // text if a run is in progress, plus the unsaved data text if any dialog is unsaved.
            // With both conditions true, all three strings are joined with no separator added
            // here.
            string message = Labels.LogOff_ConfirmationDialog_BodyText;

            // append message.
            if (applicationManager.IsRunInProgress())
                message = message + Labels.LogOffWithActiveRun_msg;

            if (applicationManager.GetUnsavedDialogs().Count > 0)
                message = message + Labels.LogOffWithUnsavedData_msg;

            var confirmationDialog = container.Resolve<IConfirmationDialogViewModel>();
            var fixedMessage = new FixedValueRalsatraMessage(message);
            var result = confirmationDialog.ShowConfirmation(fixedMessage, Labels.LogOff_ConfirmationDialog_HeaderText);
            // Any result other than OK, including closing the dialog, leaves the session
            // untouched.
            if (result == System.Windows.MessageBoxResult.OK) OnLogOffExecute();
        }

        private void OnLogOffExecute()
        {
            // The user name is captured before EndSession so that the audit entry records the user
            // who was logged in.
            string userName = sessionController.CurrentSession.CurrentUser.UserName;
            sessionController.EndSession();

            var adtLogger = container.Resolve<IAuditTrailLogger>();
            adtLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.Session_Logoff_adt, userName));

            // The log off flow ends by opening the authentication dialog, so a new user can log on
            // immediately.
            LogOnCommand.Execute(EmptyCommandArgument.Empty);
        }

        private bool OnLogOffCommandCanExecute(EmptyCommandArgument arg)
        {
           return sessionController.IsSessionActive;
        }

        /// <summary>
        /// Gets or sets the lock command.
        /// </summary>
        /// <value>The lock command.</value>
        public RalsatraCommand LockCommand { get; private set; }

        private void OnLockCommand(EmptyCommandArgument obj)
        {
            // Unlike log off, this path tolerates a null list as well as an empty one.
            List<string> unsavedDialogs = container.Resolve<IApplicationManager>().GetUnsavedDialogs();

            if (unsavedDialogs != null && unsavedDialogs.Count > 0)
            {
                var unsavedDataViewModel = container.Resolve<IUnsavedDataViewModel>();
                var result = unsavedDataViewModel.ShowDialog(unsavedDialogs, UnsavedChangesCaller.Lock);

                // Abort locking session if the user doesn't want to take the advice from the popup.
                if (result != System.Windows.MessageBoxResult.OK) return;
            }

            sessionController.LockSession();
        }

        private bool OnLockCommandCanExecute(EmptyCommandArgument arg)
        {
            // Lock requires an active, unlocked session, while Unlock and New Session require an
            // active, locked one, so at most one side is enabled at a time.
            return sessionController.IsSessionActive && !sessionController.IsSessionLocked;
        }

        /// <summary>
        /// Gets or sets the unlock command.
        /// </summary>
        /// <value>The unlock command.</value>
        public RalsatraCommand UnlockCommand { get; private set; }

        private void OnUnlockCommand(EmptyCommandArgument obj)
        {
            var viewModel = container.Resolve<IUnlockSessionDialogViewModel>();
            viewModel.Show();
        }

        private bool OnUnlockCommandCanExecute(EmptyCommandArgument arg)
        {
            return sessionController.IsSessionActive && sessionController.IsSessionLocked;
        }

        /// <summary>
        /// Gets or sets the exit command.
        /// </summary>
        /// <value>The exit command.</value>
        public RalsatraCommand ExitCommand { get; private set; }

        private void OnExitCommand(EmptyCommandArgument obj)
        {
            var applicationManager = container.Resolve<IApplicationManager>();
            applicationManager.CloseApplication();
        }

        private bool OnExitCommandCanExecute(EmptyCommandArgument arg)
        {
            // Exit stays enabled when there is no session at all and is disabled only while
            // locked; it calls the same parameterless CloseApplication used by
            // WindowClosingBehavior.
            return !sessionController.IsSessionLocked;
        }

        /// <summary>
        /// Gets or sets the shutdown command.
        /// </summary>
        /// <value>The shutdown command.</value>
        public RalsatraCommand ShutdownCommand { get; private set; }

        private void OnShutdownCommand(EmptyCommandArgument obj)
        {
        }

        private bool OnShutdownCommandCanExecute(EmptyCommandArgument arg)
        {
            // Enabled only while the session is locked, the opposite of Exit.
            return sessionController.IsSessionLocked;
        }

        /// <summary>
        /// Gets or sets the new session command.
        /// </summary>
        /// <value>The new session command.</value>
        public RalsatraCommand NewSessionCommand { get; private set; }

        private void OnNewSessionCommand(EmptyCommandArgument obj)
        {
            var viewModel = container.Resolve<INewSessionDialogViewModel>();
            // Fields that depend on unsaved changes are filled in before the dialog is shown.
            viewModel.SetUnsavedChangesDependentDialogFields();
            viewModel.Show();
        }

        private bool OnNewSessionCommandCanExecute(EmptyCommandArgument arg)
        {
            return sessionController.IsSessionActive && sessionController.IsSessionLocked;
        }

        /// <summary>
        /// Gets or sets the change password command.
        /// </summary>
        /// <value>The change password command.</value>
        public RalsatraCommand ChangePasswordCommand { get; private set; }

        private void OnChangePasswordCommand(EmptyCommandArgument obj)
        {
            var viewModel = container.Resolve<IChangePasswordViewModel>();
            // The current user's name is passed in, so this command works only with an active
            // session, which CanExecute enforces.
            viewModel.Show(sessionController.CurrentSession.CurrentUser.UserName, null);
        }

        private bool OnChangePasswordCanExecute(EmptyCommandArgument arg)
        {
            // Short-circuit evaluation means CurrentSession is read only when a session is active;
            // service users never get this command.
            return sessionController.IsSessionActive && !sessionController.CurrentSession.CurrentUser.IsServiceUser;
        }
    }
}
