// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): PolicyInjectionBehavior.
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// Runs, around each intercepted call, the call handlers of the container's policies that
    /// match the called method (or the target's method that implements it).
    /// </summary>
    public class PolicyInjectionBehavior
    {
        private readonly PolicySet policies;
        private readonly Dictionary<MethodBase, KeyValuePair<int, List<ICallHandler>>> handlerCache =
            new Dictionary<MethodBase, KeyValuePair<int, List<ICallHandler>>>();

        internal PolicyInjectionBehavior(PolicySet policies)
        {
            this.policies = policies;
        }

        internal IMethodReturn Invoke(IMethodInvocation input, MethodBase implementationMethod, InvokeHandlerDelegate target)
        {
            List<ICallHandler> handlers = GetHandlers(input.MethodBase, implementationMethod);
            if (handlers.Count == 0)
            {
                return target(input, null);
            }

            int index = 0;
            GetNextHandlerDelegate getNext = null;
            getNext = () =>
            {
                index++;
                return index < handlers.Count ? handlers[index].Invoke : target;
            };
            return handlers[0].Invoke(input, getNext);
        }

        private List<ICallHandler> GetHandlers(MethodBase calledMethod, MethodBase implementationMethod)
        {
            lock (handlerCache)
            {
                int version = policies.Version;
                KeyValuePair<int, List<ICallHandler>> cached;
                if (!handlerCache.TryGetValue(calledMethod, out cached) || cached.Key != version)
                {
                    cached = new KeyValuePair<int, List<ICallHandler>>(version, policies.GetHandlersFor(calledMethod, implementationMethod));
                    handlerCache[calledMethod] = cached;
                }

                return cached.Value;
            }
        }
    }
}
