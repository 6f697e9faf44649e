// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): the rule-driven
// policies that Interception.AddPolicy defines, and the set of them a container holds.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>A named policy: applies its handlers to members that all of its rules match.</summary>
    internal class RuleDrivenPolicy
    {
        private readonly PolicySet owner;
        private readonly List<IMatchingRule> rules = new List<IMatchingRule>();
        private readonly List<ICallHandler> handlers = new List<ICallHandler>();

        public RuleDrivenPolicy(string name, PolicySet owner)
        {
            Name = name;
            this.owner = owner;
        }

        public string Name { get; private set; }

        public void AddMatchingRule(IMatchingRule rule)
        {
            lock (owner)
            {
                rules.Add(rule);
                owner.Changed();
            }
        }

        public void AddCallHandler(ICallHandler handler)
        {
            lock (owner)
            {
                handlers.Add(handler);
                owner.Changed();
            }
        }

        /// <summary>
        /// True when every rule matches the called (interface) method or every rule matches the
        /// implementing method; a policy without rules matches nothing.
        /// </summary>
        public bool Matches(MethodBase calledMethod, MethodBase implementationMethod)
        {
            if (rules.Count == 0)
            {
                return false;
            }

            return rules.All(rule => rule.Matches(calledMethod))
                || (implementationMethod != null && rules.All(rule => rule.Matches(implementationMethod)));
        }

        public IEnumerable<ICallHandler> Handlers
        {
            get { return handlers; }
        }
    }

    /// <summary>The policies of a container, in the order they were added.</summary>
    internal class PolicySet
    {
        private readonly List<RuleDrivenPolicy> policies = new List<RuleDrivenPolicy>();

        /// <summary>Grows on every change, so cached handler lists can tell they are stale.</summary>
        public int Version { get; private set; }

        public RuleDrivenPolicy AddPolicy(string name)
        {
            lock (this)
            {
                var policy = new RuleDrivenPolicy(name, this);
                policies.Add(policy);
                Changed();
                return policy;
            }
        }

        public void Changed()
        {
            Version++;
        }

        /// <summary>
        /// The handlers of all matching policies: those with a non-zero Order first, by Order,
        /// then the others in policy order. A handler shared by several policies runs once.
        /// </summary>
        public List<ICallHandler> GetHandlersFor(MethodBase calledMethod, MethodBase implementationMethod)
        {
            lock (this)
            {
                List<ICallHandler> matching = policies
                    .Where(policy => policy.Matches(calledMethod, implementationMethod))
                    .SelectMany(policy => policy.Handlers)
                    .Distinct()
                    .ToList();
                return matching.Where(handler => handler.Order != 0).OrderBy(handler => handler.Order)
                    .Concat(matching.Where(handler => handler.Order == 0))
                    .ToList();
            }
        }
    }
}
