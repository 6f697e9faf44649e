// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): the Interception
// container extension, written against Unity 5's extension API.
using System;
using Unity.Builder;
using Unity.Extension;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// Container extension that wraps instances registered with an <see cref="Interceptor{TInterceptor}"/>
    /// and an <see cref="InterceptionBehavior{TBehavior}"/> in a proxy that runs the matching
    /// policies' call handlers around each call. Adding it again to the same container reuses the
    /// first one's policies and strategy, so nothing runs twice.
    /// </summary>
    public class Interception : UnityContainerExtension
    {
        private PolicySet policies;

        protected override void Initialize()
        {
            policies = Context.Policies.Get(typeof(Interception), typeof(PolicySet)) as PolicySet;
            if (policies == null)
            {
                policies = new PolicySet();
                Context.Policies.Set(typeof(Interception), typeof(PolicySet), policies);

                // In the lifetime stage, after the lifetime strategy: its PostBuildUp runs before
                // the lifetime manager stores the instance, so a singleton is stored as its proxy.
                Context.Strategies.Add(new InstanceInterceptionStrategy(policies), UnityBuildStage.Lifetime);
            }
        }

        /// <summary>Starts the definition of a new policy.</summary>
        public PolicyDefinition AddPolicy(string policyName)
        {
            if (string.IsNullOrEmpty(policyName))
            {
                throw new ArgumentException("The policy name must not be empty.", "policyName");
            }

            return new PolicyDefinition(policies.AddPolicy(policyName));
        }
    }
}
