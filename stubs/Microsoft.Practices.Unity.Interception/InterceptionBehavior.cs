// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): InterceptionBehavior<TBehavior>,
// as a Unity 5 injection member.
using System;
using Unity.Injection;
using Unity.Policy;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>Registration member: intercepted instances of this registration run <typeparamref name="TBehavior"/>.</summary>
    public class InterceptionBehavior<TBehavior> : InjectionMember
        where TBehavior : PolicyInjectionBehavior
    {
        public override void AddPolicies<TContext, TPolicySet>(Type registeredType, Type mappedToType, string name, ref TPolicySet policies)
        {
            policies.Set(typeof(PolicyInjectionBehavior), typeof(TBehavior));
        }
    }
}
