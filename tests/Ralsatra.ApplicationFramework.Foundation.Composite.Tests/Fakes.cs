/*
 * Test doubles for code that finds its dispatcher and logger through the global ServiceLocator.
 * RecordingLogger keeps each message-based log call as a tuple and drops the exception overloads.
 * InlineDispatcher runs every Invoke and BeginInvoke at once on the calling thread and counts the
 * BeginInvoke calls. Locator.Use installs both in a fresh container, and it must run before the
 * code under test resolves them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;
using CommonServiceLocator;
using Microsoft.Practices.Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Unity;
using Xunit;

// The events find their dispatcher and logger through the one global ServiceLocator.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Tests
{
    /// <summary>Keeps every log call as (level, category, resolved text).</summary>
    internal class RecordingLogger : IRalsatraLoggerFacade
    {
        public readonly List<Tuple<RalsatraLogLevel, RalsatraLogCategory, string>> Entries = new List<Tuple<RalsatraLogLevel, RalsatraLogCategory, string>>();

        public void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper)
        {
            // Log may be called from several threads, so additions to the shared list are
            // serialized on the list itself.
            lock (Entries)
            {
                // ToString turns the message wrapper into its text at the time of the call.
                Entries.Add(Tuple.Create(level, category, messageWrapper.ToString()));
            }
        }

        /// <summary>
        /// The exception overloads record nothing, so only message-based calls appear in Entries.
        /// </summary>
        public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException) { }
        public void Log(RalsatraLogCategory category, Exception ex) { }
        /// <summary>
        /// Reports every level and category as enabled, so no call is filtered out before Log.
        /// </summary>
        public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category) { return true; }
        public void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations) { }
        public void UnregisterLogSink(ILogSink sink) { }
    }

    /// <summary>
    /// A "UI" dispatcher owned by the thread that creates it; calls from other threads run at once
    /// on the calling thread, which the test records.
    /// </summary>
    internal class InlineDispatcher : IDispatcher
    {
        /// <summary>
        /// Captured when the instance is constructed, so Thread reports the creating thread.
        /// </summary>
        private readonly Thread thread = Thread.CurrentThread;
        public int BeginInvokeCalls;

        public bool HasShutdownStarted { get { return false; } }
        public bool HasShutdownFinished { get { return false; } }
        public Thread Thread { get { return thread; } }

        /// <summary>
        /// Priority is ignored, and the method runs synchronously on the caller.
        /// </summary>
        public object Invoke(DispatcherPriority priority, Delegate method) { return method.DynamicInvoke(); }
        public object Invoke(Delegate method, params object[] args) { return method.DynamicInvoke(args); }

        public DispatcherOperation BeginInvoke(Delegate method, params object[] args)
        {
            // Incremented with Interlocked because BeginInvoke may be reached from several threads
            // at once.
            Interlocked.Increment(ref BeginInvokeCalls);
            method.DynamicInvoke(args);
            // No operation is returned, so callers cannot wait on it or abort it.
            return null;
        }

        public DispatcherOperation BeginInvoke(DispatcherPriority priority, Delegate method, params object[] args)
        {
            // Priority is ignored; forwarding to the other overload makes these calls count in
            // BeginInvokeCalls too.
            return BeginInvoke(method, args);
        }

        public void PushFrame(DispatcherFrame dispatcherFrame) { }
    }

    internal static class Locator
    {
        /// <summary>Points the global ServiceLocator at a container holding the given dispatcher and logger.</summary>
        public static void Use(IDispatcher dispatcher, IRalsatraLoggerFacade logger)
        {
            var container = new UnityContainer();
            // The generic type is inferred from the parameters, so the two instances are
            // registered under IDispatcher and IRalsatraLoggerFacade.
            container.RegisterInstance(dispatcher);
            container.RegisterInstance(logger);
            var locator = new UnityServiceLocator(container);
            // The locator is built once and captured, so every lookup gets this container until
            // Use is called again.
            ServiceLocator.SetLocatorProvider(() => locator);
        }
    }
}
