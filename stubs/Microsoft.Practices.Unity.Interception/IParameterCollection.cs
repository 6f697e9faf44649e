// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): IParameterCollection.
namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>Arguments of an intercepted call, with their parameter names.</summary>
    public interface IParameterCollection
    {
        int Count { get; }

        object this[int index] { get; }

        string ParameterName(int index);
    }
}
