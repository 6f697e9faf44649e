/*
 * Adapts one WPF Dispatcher, passed in at construction, to IDispatcher by forwarding each member
 * to that instance.
 */
using System;
using System.Threading;
using System.Windows.Threading;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers
{
    public class RalsatraCurrentDispatcher : IDispatcher
    {
        readonly Dispatcher currentDispatcher;

        public RalsatraCurrentDispatcher(Dispatcher currentDispatcher)
        {
            this.currentDispatcher = currentDispatcher;
        }

        public Thread Thread => currentDispatcher.Thread;

        public bool HasShutdownStarted => currentDispatcher.HasShutdownStarted;

        public bool HasShutdownFinished => currentDispatcher.HasShutdownFinished;

        public object Invoke(DispatcherPriority priority, Delegate method)
        {
            // Invoke blocks until the delegate has run on the dispatcher's thread and returns the
            // delegate's result.
            return currentDispatcher.Invoke(priority, method);
        }

        public object Invoke(Delegate method, params object[] args)
        {
            return currentDispatcher.Invoke(method, args);
        }

        public DispatcherOperation BeginInvoke(Delegate method, params object[] args)
        {
            return currentDispatcher.BeginInvoke(method, args);
        }

        public DispatcherOperation BeginInvoke(DispatcherPriority priority, Delegate method, params object[] args)
        {
            // Dispatcher.BeginInvoke takes the priority after the delegate, so the arguments are
            // reordered when forwarding.
            return currentDispatcher.BeginInvoke(method, priority, args);
        }

        public void PushFrame(DispatcherFrame dispatcherFrame)
        {
            // Dispatcher.PushFrame is static, so the frame runs in the message loop of the calling
            // thread's dispatcher, and the wrapped instance is not consulted.
            Dispatcher.PushFrame(dispatcherFrame);
        }
    }
}
