// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): the UI-thread subscription
// (Prism's DispatcherEventSubscription), here over SynchronizationContext instead of WPF's Dispatcher.
using System;
using System.Threading;
using Microsoft.Practices.Composite.Events;

namespace Microsoft.Practices.Composite.Presentation.Events
{
    /// <summary>Posts the subscriber's call to the given context (also from its own thread), or calls it directly without one.</summary>
    internal class SynchronizationContextEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        private readonly SynchronizationContext context;

        public SynchronizationContextEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference, SynchronizationContext context)
            : base(actionReference, filterReference)
        {
            this.context = context;
        }

        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            if (context == null)
            {
                action(argument);
            }
            else
            {
                context.Post(state => action((TPayload)state), argument);
            }
        }
    }
}
