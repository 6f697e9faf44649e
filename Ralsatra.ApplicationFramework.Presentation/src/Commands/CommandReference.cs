using System;
using System.Windows;
using System.Windows.Input;

namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// Class CommandReference.
    /// </summary>
    public class CommandReference : Freezable, ICommand
    {
        #region Fields

        /// <summary>
        /// The command property
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(CommandReference), new PropertyMetadata(OnCommandChanged));
        /// <summary>
        /// Holds the handlers subscribed to this reference. They are forwarded to whichever command
        /// is assigned, so CanExecuteChanged from the target reaches the subscribers of this
        /// reference.
        /// </summary>
        private EventHandler _canExecuteChanged;


        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandReference"/> class.
        /// </summary>
        public CommandReference()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <value>The command.</value>
        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Occurs when [can execute changed].
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                _canExecuteChanged += value;
                ICommand command = Command;
                if (command != null)
                {
                    command.CanExecuteChanged += value;
                }
            }
            remove
            {
                _canExecuteChanged -= value;
                ICommand command = Command;
                if (command != null)
                {
                    command.CanExecuteChanged -= value;
                }
            }
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        public bool CanExecute(object parameter)
        {
            // With no target command set, the reference reports that it cannot execute instead of
            // throwing.
            return Command != null && Command.CanExecute(parameter);
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object parameter)
        {
            // No null check here. Callers are expected to call CanExecute first, which is false
            // while Command is null.
            Command.Execute(parameter);
        }

        /// <summary>
        /// Moves the forwarded handlers from the old command to the new one. A handler that
        /// subscribes after Command is set is attached to the current target when it subscribes.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CommandReference commandReference = d as CommandReference;
            ICommand oldCommand = e.OldValue as ICommand;
            ICommand newCommand = e.NewValue as ICommand;

            if (oldCommand != null)
            {
                oldCommand.CanExecuteChanged -= commandReference._canExecuteChanged;
            }

            if (newCommand != null)
            {
                newCommand.CanExecuteChanged += commandReference._canExecuteChanged;
            }
        }

        /// <summary>
        /// Cloning a reference is not supported, so any operation that needs a copy of this
        /// Freezable throws.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            throw new NotSupportedException();
        }

        #endregion Methods
    }
}
