using System;
using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// Ralsatra Implementation of a command that has no command arguments.
    /// </summary>
    public class RalsatraCommand : RalsatraParameterCommand<EmptyCommandArgument>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraCommand"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="executeMethod">The execute method.</param>
        public RalsatraCommand(IViewModel viewModel, Action<EmptyCommandArgument> executeMethod)
            : this(viewModel, executeMethod, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraCommand"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="executeMethod">The execute method.</param>
        /// <param name="canExecuteMethod">The can execute method.</param>
        public RalsatraCommand(IViewModel viewModel, Action<EmptyCommandArgument> executeMethod, Func<EmptyCommandArgument, bool> canExecuteMethod)
            : base(viewModel, executeMethod, canExecuteMethod)
        {
        }

        #endregion Constructors
    }
}
