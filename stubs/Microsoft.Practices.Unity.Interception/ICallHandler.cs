// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): ICallHandler and
// the pipeline delegates.
namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>Runs around an intercepted call; calls <c>getNext()(input, getNext)</c> to go on.</summary>
    public interface ICallHandler
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);

        /// <summary>Position in the pipeline; handlers with 0 run after the ordered ones, in policy order.</summary>
        int Order { get; set; }
    }

    /// <summary>Gives the next step of the pipeline.</summary>
    public delegate InvokeHandlerDelegate GetNextHandlerDelegate();

    /// <summary>One step of the pipeline.</summary>
    public delegate IMethodReturn InvokeHandlerDelegate(IMethodInvocation input, GetNextHandlerDelegate getNext);
}
