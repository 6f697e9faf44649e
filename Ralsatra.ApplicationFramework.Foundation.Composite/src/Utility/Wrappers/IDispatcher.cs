/*
 * Declares the part of a WPF Dispatcher that callers use. It covers the shutdown flags, the owning
 * thread, blocking and queued delegate calls, and running a nested frame.
 */
using System;
using System.Threading;
using System.Windows.Threading;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers
{
    public interface IDispatcher
    {
        bool HasShutdownStarted { get; }
        bool HasShutdownFinished { get; }

        Thread Thread { get; }

        object Invoke(DispatcherPriority priority, Delegate method);
        object Invoke(Delegate method, params object[] args);

        DispatcherOperation BeginInvoke(Delegate method, params object[] args);
        DispatcherOperation BeginInvoke(DispatcherPriority priority, Delegate method, params object[] args);

        void PushFrame(DispatcherFrame dispatcherFrame);

    }
}
