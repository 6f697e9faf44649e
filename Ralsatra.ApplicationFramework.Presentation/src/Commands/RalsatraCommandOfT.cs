/*
 * Adds nothing to RalsatraParameterCommand<T>: its one constructor hands the view model and the
 * execute and can-execute delegates straight to the base.
 */
using System;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// A <see cref="RalsatraParameterCommand{T}"/> under the name RalsatraCommand.
    /// </summary>
    public class RalsatraCommand<T> : RalsatraParameterCommand<T>
    {
        public RalsatraCommand(IViewModel viewModel, Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(viewModel, executeMethod, canExecuteMethod)
        {
        }
    }
}
