// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): IMatchingRule.
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>Decides whether a policy applies to a member.</summary>
    public interface IMatchingRule
    {
        bool Matches(MethodBase member);
    }
}
