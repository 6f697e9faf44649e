// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): Interceptor<TInterceptor>,
// as a Unity 5 injection member.
using System;
using Unity.Injection;
using Unity.Policy;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>Registration member: instances of this registration are intercepted with <typeparamref name="TInterceptor"/>.</summary>
    public class Interceptor<TInterceptor> : InjectionMember
        where TInterceptor : TransparentProxyInterceptor, new()
    {
        public override void AddPolicies<TContext, TPolicySet>(Type registeredType, Type mappedToType, string name, ref TPolicySet policies)
        {
            policies.Set(typeof(TransparentProxyInterceptor), new TInterceptor());
        }
    }
}
