// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): BackgroundEventSubscription<TPayload>.
using System;
using System.Threading;
using Microsoft.Practices.Composite.Events;

namespace Microsoft.Practices.Composite.Presentation.Events
{
    /// <summary>Calls the subscriber on a thread-pool thread.</summary>
    internal class BackgroundEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        public BackgroundEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference)
            : base(actionReference, filterReference)
        {
        }

        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            ThreadPool.QueueUserWorkItem(state => action((TPayload)state), argument);
        }
    }
}
