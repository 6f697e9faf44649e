// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): CompositeCommand.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Microsoft.Practices.Composite.Presentation.Commands
{
    /// <summary>
    /// A command made of registered child commands: it can execute when every child can, and
    /// executing it executes every child. Uses only System.dll's ICommand, so it runs under Mono.
    /// </summary>
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> registeredCommands = new List<ICommand>();

        public event EventHandler CanExecuteChanged;

        public IList<ICommand> RegisteredCommands
        {
            get
            {
                lock (registeredCommands)
                {
                    return registeredCommands.ToList().AsReadOnly();
                }
            }
        }

        /// <summary>
        /// This stub has no UnregisterCommand, unlike Prism's CompositeCommand, so a command stays
        /// registered and subscribed to CanExecuteChanged for the composite's lifetime.
        /// </summary>
        public virtual void RegisterCommand(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            if (command == this)
            {
                throw new ArgumentException("A composite command cannot be registered with itself.", "command");
            }

            lock (registeredCommands)
            {
                if (registeredCommands.Contains(command))
                {
                    throw new InvalidOperationException("The command is already registered.");
                }

                registeredCommands.Add(command);
            }

            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        public virtual bool CanExecute(object parameter)
        {
            ICommand[] commands;
            lock (registeredCommands)
            {
                commands = registeredCommands.ToArray();
            }

            return commands.Length > 0 && commands.All(command => command.CanExecute(parameter));
        }

        public virtual void Execute(object parameter)
        {
            ICommand[] commands;
            lock (registeredCommands)
            {
                commands = registeredCommands.ToArray();
            }

            foreach (ICommand command in commands)
            {
                command.Execute(parameter);
            }
        }

        protected virtual void OnCanExecuteChanged()
        {
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }
    }
}
