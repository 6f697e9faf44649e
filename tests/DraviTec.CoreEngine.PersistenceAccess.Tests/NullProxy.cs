namespace DraviTec.CoreEngine.PersistenceAccess.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;

    /// <summary>
    /// An implementation of an interface the tests do not exercise: each call returns the value
    /// given for its method name, else the default of its return type.
    /// </summary>
    public class NullProxy<T> : RealProxy
    {
        private readonly Dictionary<string, object> returns;

        private NullProxy(Dictionary<string, object> returns)
            : base(typeof(T))
        {
            this.returns = returns;
        }

        public static T Create(Dictionary<string, object> returns = null)
        {
            return (T)new NullProxy<T>(returns ?? new Dictionary<string, object>()).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (System.Reflection.MethodInfo)call.MethodBase;
            object value;
            if (!this.returns.TryGetValue(method.Name, out value))
            {
                value = method.ReturnType != typeof(void) && method.ReturnType.IsValueType ? Activator.CreateInstance(method.ReturnType) : null;
            }

            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }
}
