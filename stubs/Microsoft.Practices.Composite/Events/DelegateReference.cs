// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): DelegateReference.
using System;
using System.Reflection;

namespace Microsoft.Practices.Composite.Events
{
    /// <summary>
    /// Holds a delegate either strongly or through a weak reference to its target, so that a
    /// subscriber that is otherwise unreferenced can be collected.
    /// </summary>
    public class DelegateReference : IDelegateReference
    {
        private readonly Delegate strongDelegate;
        private readonly WeakReference weakTarget;
        private readonly MethodInfo method;
        private readonly Type delegateType;

        public DelegateReference(Delegate @delegate, bool keepReferenceAlive)
        {
            if (@delegate == null)
            {
                throw new ArgumentNullException("delegate");
            }

            if (keepReferenceAlive)
            {
                strongDelegate = @delegate;
            }
            else
            {
                weakTarget = new WeakReference(@delegate.Target);
                method = @delegate.Method;
                delegateType = @delegate.GetType();
            }
        }

        public Delegate Target
        {
            get
            {
                if (strongDelegate != null)
                {
                    return strongDelegate;
                }

                if (method.IsStatic)
                {
                    return Delegate.CreateDelegate(delegateType, method);
                }

                object target = weakTarget.Target;
                return target == null ? null : Delegate.CreateDelegate(delegateType, target, method);
            }
        }
    }
}
