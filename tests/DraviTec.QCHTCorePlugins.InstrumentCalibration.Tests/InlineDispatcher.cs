using System;
using System.Threading;
using System.Windows.Threading;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;

namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Tests
{
    /// <summary>
    /// The UI dispatcher the events deliver to: here the test's own thread, inline.
    /// </summary>
    internal class InlineDispatcher : IDispatcher
    {
        private readonly Thread thread = Thread.CurrentThread;

        public bool HasShutdownStarted { get { return false; } }

        public bool HasShutdownFinished { get { return false; } }

        public Thread Thread { get { return thread; } }

        public object Invoke(DispatcherPriority priority, Delegate method) { return method.DynamicInvoke(); }

        public object Invoke(Delegate method, params object[] args) { return method.DynamicInvoke(args); }

        public DispatcherOperation BeginInvoke(Delegate method, params object[] args)
        {
            method.DynamicInvoke(args);
            return null;
        }

        public DispatcherOperation BeginInvoke(DispatcherPriority priority, Delegate method, params object[] args)
        {
            return BeginInvoke(method, args);
        }

        public void PushFrame(DispatcherFrame dispatcherFrame) { }
    }
}
