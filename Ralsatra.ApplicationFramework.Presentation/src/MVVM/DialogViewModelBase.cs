using System.Windows;

using Unity;
using Ralsatra.ApplicationFramework.Presentation.Commands;

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// Base class for all simple dialog view model buiness logics.
    /// </summary>
    public abstract class DialogViewModelBase : ViewModelBase
    {
        /// <summary>
        /// <see cref="CloseCommand"/>
        /// </summary>
        private RalsatraParameterCommand<MessageBoxResult> closeCommand;

        /// <summary>
        /// Sets a new <see cref="MessageBoxResult"/> type for the dialog and executes any additionally needed functionality.
        /// </summary>
        /// <param name="result">The dialog result to be set on the dialog.</param>
        protected abstract void OnCloseCommandExecute(MessageBoxResult result);

        /// <summary>
        /// Checks if the given <see cref="MessageBoxResult"/> type is valid for the dialog.
        /// </summary>
        /// <param name="result">The type to be checked.</param>
        /// <returns>True if the type is valid for the dialog, otherwise false.</returns>
        protected abstract bool OnCloseCommandCanExecute(MessageBoxResult result);

        /// <summary>
        /// Called when the dialog has been closed.
        /// The implementation differs for modal and non-modal dialogs
        /// </summary>
        protected abstract void OnDialogClosed();

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogViewModelBase"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        protected DialogViewModelBase(IUnityContainer container)
            : base(container)
        {
            // None marks a dialog that has not been closed by the close command yet. ShowModal
            // returns this value if the frame ends some other way.
            this.DialogResult = MessageBoxResult.None;
            // The close command must exist before the view loads, because OnViewLoaded asks for
            // focus on the button bound to it.
            this.CreateLocalCommands();
        }

        /// <summary>
        /// Creates the local (i.e. view model specific) commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            // The command calls the private wrappers, not the abstract hooks directly. This way
            // DialogResult is always stored before a derived class runs its own close logic.
            this.closeCommand = new RalsatraParameterCommand<MessageBoxResult>(this, OnCloseCommandExecuteInner, OnCloseCommandCanExecuteInner);
        }

        /// <inheritdoc />
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();

            // Without this, a button bound to CloseCommand keeps its old enabled state when the
            // conditions checked in OnCloseCommandCanExecute change.
            this.CloseCommand.RaiseCanExecuteChanged();
        }

        #region Proeprties

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>
        /// The close command.
        /// </value>
        public RalsatraParameterCommand<MessageBoxResult> CloseCommand
        {
            get { return this.closeCommand; }
        }

        /// <summary>
        /// Gets or sets the dialog result.
        /// </summary>
        /// <value>
        /// The dialog result.
        /// </value>
        public MessageBoxResult DialogResult
        {
            get;
            set;
        }

        #endregion

        #region Event Handling / Implementation

        /// <summary>
        /// Executes the close command.
        /// </summary>
        /// <param name="result">The dialog result.</param>
        private void OnCloseCommandExecuteInner(MessageBoxResult result)
        {
            // The result is set before the derived hook runs. If that hook calls Close, the
            // waiting ShowModal call then returns this value rather than None.
            DialogResult = result;

            OnCloseCommandExecute(result);
        }

        /// <summary>
        /// Evaluates if the close command is able to execute.
        /// </summary>
        /// <param name="result">The dialog result.</param>
        /// <returns>True if the close command can execute, otherwise false.</returns>
        private bool OnCloseCommandCanExecuteInner(MessageBoxResult result)
        {
            return OnCloseCommandCanExecute(result);
        }

        #endregion

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        public void Close()
        {
            // Close only forwards to OnDialogClosed. It does not set DialogResult, so calling it
            // directly returns whatever result was stored last.
            OnDialogClosed();
        }

        /// <inheritdoc />
        protected override void OnViewLoaded()
        {
            // The base load handling runs first, so the view is set up before focus is requested
            // for the CloseCommand button.
            base.OnViewLoaded();

            // request focus for the first command button in the interaction requst for initial command handling
            RequestFocusForBoundCommand(CloseCommand);
        }
    }
}
