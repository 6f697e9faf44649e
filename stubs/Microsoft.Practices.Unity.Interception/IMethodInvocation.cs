// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): IMethodInvocation.
using System;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>The intercepted call as the handlers see it.</summary>
    public interface IMethodInvocation
    {
        /// <summary>The arguments that are passed in (all but the out parameters).</summary>
        IParameterCollection Inputs { get; }

        /// <summary>The method that was called (for an interface proxy, the interface's method).</summary>
        MethodBase MethodBase { get; }

        IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs);

        IMethodReturn CreateExceptionMethodReturn(Exception ex);
    }
}
