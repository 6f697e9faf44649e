using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace DraviTec.CoreEngine.Tests
{
    /// <summary>
    /// Test double for an interface: properties keep what is set (or given), methods return what
    /// is given under their name (a Func over the arguments is called; what it puts into the
    /// arguments comes back through out parameters), else the default of their
    /// return type; the names of the members called are recorded.
    /// </summary>
    public class Fake<T> : RealProxy
        where T : class
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Fake()
            : base(typeof(T))
        {
            this.Calls = new List<string>();
        }

        public List<string> Calls { get; private set; }

        public T Object
        {
            get { return (T)this.GetTransparentProxy(); }
        }

        public Fake<T> With(string member, object value)
        {
            this.values[member] = value;
            return this;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            bool isAccessor = method.Name.StartsWith("get_", StringComparison.Ordinal) || method.Name.StartsWith("set_", StringComparison.Ordinal);
            string name = isAccessor ? method.Name.Substring(4) : method.Name;
            this.Calls.Add(method.Name);

            if (method.Name.StartsWith("set_", StringComparison.Ordinal))
            {
                this.values[name] = call.InArgs[0];
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }

            object result;
            if (!this.values.TryGetValue(name, out result))
            {
                result = method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            }

            var function = result as Func<object[], object>;
            object[] args = call.Args;
            if (function != null)
            {
                result = function(args);
            }

            if (method.ReturnType == typeof(void))
            {
                result = null;
            }

            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
