/*
 * Test doubles for the dialog tests. RecordingProxy uses remoting's RealProxy to stand in for any
 * interface T: each call is logged by method name, then answered from Throws, from Answers, or
 * with a default. ArgumentsProxy also keeps the latest arguments per name. EngineStatus reports a
 * settable running flag, and NullLogger discards everything.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DraviTec.CoreApp.Infrastructure.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// An engine proxy as the tests answer it: it records the names of the calls it gets and
    /// answers each with the value set for its name (else the default of its return type), or
    /// throws the exception set for its name.
    /// </summary>
    internal class RecordingProxy<T> : RealProxy
    {
        /// <summary>
        /// Calls and Arguments are filled together, so index i of each belongs to the same call.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        public readonly List<object[]> Arguments = new List<object[]>();
        /// <summary>
        /// Keyed by method name only, so overloads share an entry; a property read arrives as
        /// "get_Name".
        /// </summary>
        public readonly Dictionary<string, object> Answers = new Dictionary<string, object>();
        public readonly Dictionary<string, Exception> Throws = new Dictionary<string, Exception>();

        public RecordingProxy()
            : base(typeof(T))
        {
        }

        public T Proxy
        {
            // Each read makes a new transparent proxy over this recorder.
            get { return (T)this.GetTransparentProxy(); }
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            // The lock keeps the two lists in step when calls come from several threads.
            lock (this.Calls)
            {
                this.Calls.Add(call.MethodName);
                this.Arguments.Add(call.Args);
            }

            Exception thrown;
            // Throws is checked first, so a name in both dictionaries throws.
            if (this.Throws.TryGetValue(call.MethodName, out thrown))
            {
                // A ReturnMessage carrying an exception makes the caller's call throw it.
                return new ReturnMessage(thrown, call);
            }

            object answer;
            if (!this.Answers.TryGetValue(call.MethodName, out answer))
            {
                Type returnType = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                // Value types get their zero value, for example false for bool and 0 for int; void
                // and reference types get null.
                answer = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
            }

            // No out arguments are handed back (null, 0).
            return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>A recording proxy that also keeps the arguments of each call.</summary>
    internal class ArgumentsProxy<T> : RecordingProxy<T>
    {
        /// <summary>
        /// This hides the base list of the same name: through an ArgumentsProxy it holds only the
        /// latest arguments per method name, while the base still fills its own list.
        /// </summary>
        public readonly Dictionary<string, object[]> Arguments = new Dictionary<string, object[]>();

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            // Stored before the base runs, so a call that throws keeps its arguments too.
            this.Arguments[call.MethodName] = call.Args;
            return base.Invoke(msg);
        }
    }

    internal class EngineStatus : ICoreEngineStatusCheckService
    {
        public bool IsCoreEngineRunning { get; set; }

        public void StartHeartbeat() { }

        public void StopHeartbeat() { }
    }

    internal class NullLogger : IRalsatraLoggerFacade
    {
        public void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper) { }
        public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException) { }
        public void Log(RalsatraLogCategory category, Exception ex) { }
        public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category) { return false; }
        public void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations) { }
        public void UnregisterLogSink(ILogSink sink) { }
    }
}
