// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): the build
// strategy that puts the proxy around built instances, for Unity 5's build pipeline.
using System.Runtime.Remoting;
using Unity.Builder;
using Unity.Strategies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// After an instance of a registration with both an <see cref="Interceptor{TInterceptor}"/> and
    /// an <see cref="InterceptionBehavior{TBehavior}"/> is built, replaces it by a proxy for the
    /// registered type.
    /// </summary>
    internal class InstanceInterceptionStrategy : BuilderStrategy
    {
        private readonly PolicySet policies;

        public InstanceInterceptionStrategy(PolicySet policies)
        {
            this.policies = policies;
        }

        public override void PostBuildUp(ref BuilderContext context)
        {
            if (context.Existing == null || context.Registration == null)
            {
                return;
            }

            var interceptor = context.Registration.Get(typeof(TransparentProxyInterceptor)) as TransparentProxyInterceptor;
            if (interceptor == null || context.Registration.Get(typeof(PolicyInjectionBehavior)) == null)
            {
                return;
            }

            // Already intercepted: leave it.
            if (RemotingServices.IsTransparentProxy(context.Existing)
                && RemotingServices.GetRealProxy(context.Existing) is InterceptingRealProxy)
            {
                return;
            }

            context.Existing = interceptor.CreateProxy(context.RegistrationType, context.Existing, new PolicyInjectionBehavior(policies));
        }
    }
}
