/*
 * A RealProxy that stands in for the interface T: each call made on Object lands in Invoke, which
 * answers from one name-keyed dictionary filled by With and by property setters. A property's
 * getter and setter share the entry under the bare property name. An entry holding a
 * Func<object[], object> is called with the call's arguments, so tests can record calls or compute
 * answers; any other entry is returned as it is. A name with no entry yields null, or the default
 * of a value return type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace DraviTec.CoreEngine.RunProcessing.Tests
{
    /// <summary>
    /// Test double for an interface: properties keep what is set (or given), methods return what
    /// is given under their name, else the default of their return type.
    /// </summary>
    public class Fake<T> : RealProxy
        where T : class
    {
        /// <summary>
        /// One entry per member name, so a property and a method of the same name share it.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Fake()
            : base(typeof(T))
        {
        }

        public T Object
        {
            // The transparent proxy turns every interface call into a message for Invoke.
            get { return (T)this.GetTransparentProxy(); }
        }

        public Fake<T> With(string member, object value)
        {
            // Overwrites any earlier entry of that name, so a later With replaces an earlier hook.
            this.values[member] = value;
            return this;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            // Accessors compile to get_X and set_X, so cutting the four-character prefix lets
            // "get_Instrument" and "set_Instrument" both use the entry "Instrument".
            string name = method.Name.StartsWith("get_", StringComparison.Ordinal) || method.Name.StartsWith("set_", StringComparison.Ordinal) ? method.Name.Substring(4) : method.Name;

            if (method.Name.StartsWith("set_", StringComparison.Ordinal))
            {
                // A later getter returns what was set; setting a name that held a Func replaces
                // the Func.
                this.values[name] = call.InArgs[0];
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }

            object result;
            if (!this.values.TryGetValue(name, out result))
            {
                // System.Void counts as a value type but cannot be created, so void methods get
                // null; an unset int method returns 0.
                result = method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            }

            var function = result as Func<object[], object>;
            if (function != null)
            {
                // This also runs for getters, with an empty argument array.
                result = function(call.Args);
            }

            object[] outArgs = new object[call.ArgCount];
            ParameterInfo[] parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                // By-ref value-type parameters come back as defaults, so ScanUsbPort(out bool)
                // yields false; all other parameters pass back the argument given.
                outArgs[i] = type.IsByRef && type.GetElementType().IsValueType ? Activator.CreateInstance(type.GetElementType()) : call.Args[i];
            }

            return new ReturnMessage(result, outArgs, outArgs.Length, call.LogicalCallContext, call);
        }
    }
}
