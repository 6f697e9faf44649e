// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): TransparentProxyInterceptor.
using System;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// Intercepts through a remoting transparent proxy (<see cref="System.Runtime.Remoting.Proxies.RealProxy"/>);
    /// works for interfaces and for classes derived from <see cref="MarshalByRefObject"/>.
    /// </summary>
    public class TransparentProxyInterceptor
    {
        internal bool CanIntercept(Type typeToIntercept)
        {
            return typeToIntercept.IsInterface || typeof(MarshalByRefObject).IsAssignableFrom(typeToIntercept);
        }

        internal object CreateProxy(Type typeToIntercept, object target, PolicyInjectionBehavior behavior)
        {
            if (!CanIntercept(typeToIntercept))
            {
                throw new ArgumentException("The type " + typeToIntercept.FullName + " is not interceptable.", "typeToIntercept");
            }

            return new InterceptingRealProxy(target, typeToIntercept, behavior).GetTransparentProxy();
        }
    }
}
