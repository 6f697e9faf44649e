using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace DraviTec.CoreApp.Configuration.Tests
{
    /// <summary>
    /// A service proxy of contract T: records the calls, answers those given in Answers (which may
    /// throw, as a failing channel does) and the others with the default of their result type.
    /// </summary>
    internal class ServiceFake<T> : RealProxy where T : class
    {
        public ServiceFake() : base(typeof(T)) { }

        public Dictionary<string, Func<object>> Answers { get; } = new Dictionary<string, Func<object>>();

        public List<string> Calls { get; } = new List<string>();

        public T Proxy { get { return (T)GetTransparentProxy(); } }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Calls.Add(call.MethodName);
            var returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object result = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
            Func<object> answer;
            try
            {
                if (Answers.TryGetValue(call.MethodName, out answer))
                {
                    result = answer();
                }
            }
            catch (Exception exception)
            {
                return new ReturnMessage(exception, call);
            }

            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
