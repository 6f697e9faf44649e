// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): the real proxy
// behind TransparentProxyInterceptor.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// Turns each call on the transparent proxy into an <see cref="IMethodInvocation"/>, runs the
    /// behaviour's handler pipeline and finally the call on the target.
    /// </summary>
    internal class InterceptingRealProxy : RealProxy, IRemotingTypeInfo
    {
        private readonly object target;
        private readonly PolicyInjectionBehavior behavior;

        public InterceptingRealProxy(object target, Type typeToIntercept, PolicyInjectionBehavior behavior)
            : base(typeToIntercept)
        {
            this.target = target;
            this.behavior = behavior;
            TypeName = typeToIntercept.AssemblyQualifiedName;
        }

        public string TypeName { get; set; }

        /// <summary>The proxy can be cast to every interface the target implements.</summary>
        public bool CanCastTo(Type fromType, object o)
        {
            return fromType == typeof(object) || (fromType.IsInterface && fromType.IsInstanceOfType(target));
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object[] arguments = call.Args == null ? new object[0] : (object[])call.Args.Clone();
            var input = new MethodInvocation(call.MethodBase, arguments);

            IMethodReturn result = behavior.Invoke(input, FindImplementation(call.MethodBase), InvokeTarget);
            if (result.Exception != null)
            {
                return new ReturnMessage(result.Exception, call);
            }

            object returnValue = result.ReturnValue;
            var method = call.MethodBase as MethodInfo;
            if (returnValue == null && method != null && method.ReturnType.IsValueType && method.ReturnType != typeof(void))
            {
                returnValue = Activator.CreateInstance(method.ReturnType);
            }

            return new ReturnMessage(returnValue, arguments, arguments.Length, call.LogicalCallContext, call);
        }

        private IMethodReturn InvokeTarget(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            var invocation = (MethodInvocation)input;
            try
            {
                object returnValue = invocation.MethodBase.Invoke(target, invocation.Arguments);
                return input.CreateMethodReturn(returnValue, invocation.Arguments);
            }
            catch (TargetInvocationException ex)
            {
                return input.CreateExceptionMethodReturn(ex.InnerException);
            }
        }

        /// <summary>The target's method that implements the called interface method, if any.</summary>
        private MethodBase FindImplementation(MethodBase calledMethod)
        {
            Type declaringType = calledMethod.DeclaringType;
            if (declaringType == null || !declaringType.IsInterface || !declaringType.IsInstanceOfType(target))
            {
                return null;
            }

            MethodBase definition = calledMethod;
            var calledMethodInfo = calledMethod as MethodInfo;
            if (calledMethodInfo != null && calledMethodInfo.IsGenericMethod)
            {
                definition = calledMethodInfo.GetGenericMethodDefinition();
            }

            InterfaceMapping map = target.GetType().GetInterfaceMap(declaringType);
            int index = Array.IndexOf(map.InterfaceMethods, definition);
            return index < 0 ? null : map.TargetMethods[index];
        }
    }
}
