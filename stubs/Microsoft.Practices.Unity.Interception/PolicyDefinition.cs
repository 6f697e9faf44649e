// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): PolicyDefinition.
using System;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>Fluent definition of one policy: its matching rules and call handlers.</summary>
    public class PolicyDefinition
    {
        private readonly RuleDrivenPolicy policy;

        internal PolicyDefinition(RuleDrivenPolicy policy)
        {
            this.policy = policy;
        }

        public PolicyDefinition AddMatchingRule(IMatchingRule instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            policy.AddMatchingRule(instance);
            return this;
        }

        public PolicyDefinition AddCallHandler(ICallHandler instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            policy.AddCallHandler(instance);
            return this;
        }
    }
}
