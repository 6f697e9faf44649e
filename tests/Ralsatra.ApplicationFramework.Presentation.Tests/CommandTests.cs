/*
 * Exercises the command classes against a container from TestEnvironment. RalsatraParameterCommand
 * must raise its view model's ForceDataBindingSourceUpdate on each Execute before it tests the
 * predicate, and must reject a parameter of another type. RalsatraCommand must show the wait
 * cursor only while its action runs, must drop a nested Execute, and must stop notifying a
 * CanExecuteChanged handler once that handler is removed.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace Ralsatra.ApplicationFramework.Presentation.Tests
{
    public class CommandTests
    {
        /// <summary>
        /// Exists only to give the commands a ViewModelBase whose ForceDataBindingSourceUpdate
        /// event the tests can watch.
        /// </summary>
        public class HostViewModel : ViewModelBase
        {
            public HostViewModel(IUnityContainer container) : base(container) { }
        }

        [Fact]
        public void ExecuteFlushesBindingsAndRunsOnlyWhenAllowed()
        {
            var container = TestEnvironment.CreateContainer();
            var viewModel = container.Resolve<HostViewModel>();
            var flushes = 0;
            viewModel.ForceDataBindingSourceUpdate += (s, e) => flushes++;
            var received = new List<int>();
            var command = new RalsatraParameterCommand<int>(viewModel, received.Add, value => value > 0);

            command.Execute(5);
            // The predicate refuses -1, yet the flush still happens, so two calls give two flushes
            // and one received value.
            command.Execute(-1);

            Assert.Equal(new[] { 5 }, received);
            Assert.Equal(2, flushes);
            Assert.True(command.CanExecute(1));
            // Through ICommand, a string cannot be an int, so CanExecute is false.
            Assert.False(((ICommand)command).CanExecute("not an int"));
        }

        [Fact]
        public void ExecuteChecksThePredicateOnTheFlushedInput()
        {
            var container = TestEnvironment.CreateContainer();
            var viewModel = container.Resolve<HostViewModel>();
            var typedValue = 0;
            // Stands in for a binding that pushes a typed value of 5 into the source.
            viewModel.ForceDataBindingSourceUpdate += (s, e) => typedValue = 5;
            var received = new List<int>();
            var command = new RalsatraParameterCommand<int>(viewModel, value => received.Add(typedValue), value => typedValue > 0);

            // The predicate reads typedValue, which is 0 until the flush; the action runs only
            // because the flush comes before the check.
            command.Execute(0);

            Assert.Equal(new[] { 5 }, received);
        }

        [Fact]
        public void WaitCursorIsShownAroundExecutionWhenAsked()
        {
            var container = TestEnvironment.CreateContainer();
            var waitCursor = (CountingWaitCursor)container.Resolve<IWaitCursorEndpoint>();
            var cursorDuringExecution = false;
            // No view model is passed; the action records whether the cursor is on while it runs.
            var command = new RalsatraCommand(null, argument => cursorDuringExecution = waitCursor.IsWaitCursorEnabled)
            {
                SetWaitCursorDuringExecution = true
            };

            command.Execute(EmptyCommandArgument.Empty);

            Assert.True(cursorDuringExecution);
            Assert.False(waitCursor.IsWaitCursorEnabled);
            // The cursor is reset exactly once, after the action.
            Assert.Equal(1, waitCursor.Reset);
        }

        [Fact]
        public void ReentrantExecutionIsDroppedAndCanExecuteChangedReachesListeners()
        {
            TestEnvironment.CreateContainer();
            var runs = 0;
            RalsatraCommand command = null;
            command = new RalsatraCommand(null, argument =>
            {
                runs++;
                // The command calls itself while running, and the nested call must not run the
                // action again.
                command.Execute(EmptyCommandArgument.Empty);
            });
            var changed = 0;
            System.EventHandler handler = (s, e) => changed++;
            command.CanExecuteChanged += handler;

            command.Execute(EmptyCommandArgument.Empty);
            command.RaiseCanExecuteChanged();
            command.CanExecuteChanged -= handler;
            // Raised after the handler is removed, so the count stays at 1.
            command.RaiseCanExecuteChanged();

            Assert.Equal(1, runs);
            Assert.Equal(1, changed);
            // Keeps the handler reachable up to this point, so the result does not depend on
            // garbage collection.
            System.GC.KeepAlive(handler);
        }
    }
}
