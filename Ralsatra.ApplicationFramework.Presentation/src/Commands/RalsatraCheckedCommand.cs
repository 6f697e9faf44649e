using System;

namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// Ralsatra implementation of a command that may be checked
    /// </summary>
    public class RalsatraCheckedCommand : RalsatraCommand, IRalsatraCheckedCommand
    {
        /// <summary>
        /// A checked state that only notifies bindings. Executing the command does not toggle it;
        /// the execute method or a binding must set it.
        /// </summary>
        private bool isChecked;
        
        public RalsatraCheckedCommand(MVVM.IViewModel viewModel, Action<EmptyCommandArgument> executeMethod)
            : base(viewModel, executeMethod, null)
        {
        }

        public RalsatraCheckedCommand(MVVM.IViewModel viewModel, Action<EmptyCommandArgument> executeMethod, Func<EmptyCommandArgument, bool> canExecuteMethod)
            : base(viewModel, executeMethod, canExecuteMethod)
        {
        }


        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value><c>true</c> if this instance is checked; otherwise, <c>false</c>.</value>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                // Setting the same value raises no PropertyChanged.
                if (value != this.isChecked)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }

    }
}
