// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): the invocation
// and return objects the handler pipeline passes around.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>A call on a proxy: the called method and its arguments.</summary>
    internal class MethodInvocation : IMethodInvocation
    {
        public MethodInvocation(MethodBase methodBase, object[] arguments)
        {
            MethodBase = methodBase;
            Arguments = arguments;
            ParameterInfo[] parameters = methodBase.GetParameters();
            Inputs = new ParameterCollection(arguments, parameters, parameters.Where(p => !p.IsOut).Select(p => p.Position));
        }

        public object[] Arguments { get; private set; }

        public IParameterCollection Inputs { get; private set; }

        public MethodBase MethodBase { get; private set; }

        public IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs)
        {
            // The outputs argument is ignored in this stub, so the return carries no out or ref
            // values, unlike Unity, whose method returns keep the outputs passed here.
            return new MethodReturn { ReturnValue = returnValue };
        }

        public IMethodReturn CreateExceptionMethodReturn(Exception ex)
        {
            return new MethodReturn { Exception = ex };
        }
    }

    /// <summary>Outcome of a call.</summary>
    internal class MethodReturn : IMethodReturn
    {
        public object ReturnValue { get; set; }

        public Exception Exception { get; set; }
    }

    /// <summary>A selection of a call's arguments, by position, with their names.</summary>
    internal class ParameterCollection : IParameterCollection
    {
        private readonly object[] arguments;
        private readonly ParameterInfo[] parameters;
        private readonly List<int> positions;

        public ParameterCollection(object[] arguments, ParameterInfo[] parameters, IEnumerable<int> positions)
        {
            this.arguments = arguments;
            this.parameters = parameters;
            this.positions = positions.ToList();
        }

        public int Count
        {
            get { return positions.Count; }
        }

        public object this[int index]
        {
            get { return arguments[positions[index]]; }
        }

        public string ParameterName(int index)
        {
            return parameters[positions[index]].Name;
        }
    }
}
