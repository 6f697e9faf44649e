// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): IMethodReturn.
using System;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>The outcome of an intercepted call; a non-null Exception is thrown to the caller.</summary>
    public interface IMethodReturn
    {
        object ReturnValue { get; set; }

        Exception Exception { get; set; }
    }
}
