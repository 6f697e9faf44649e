using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Events
{
	/// <summary>A Subscription class that marshals events received from the EventAggregator
    /// to the UI thread.
    /// You should not need to use this class directly.
	///
	/// This class is based on the DispatcherEventSubscription class in Microsoft's Composite Application Block.</summary>
    /// <typeparam name="TPayload">The type of message that will be communicated to subscribers.</typeparam>
	internal class RalsatraDispatcherEventSubscription<TPayload> : EventSubscription<TPayload>
	{
		private readonly IDispatcher dispatcher;

		public RalsatraDispatcherEventSubscription
			(IDelegateReference actionReference, IDelegateReference filterReference, IDispatcher dispatcher)
			: base(actionReference, filterReference)
		{
			// A null dispatcher is accepted and leads to a synchronous call on the publishing
			// thread.
			this.dispatcher = dispatcher;
		}

		/// <summary>Invoke the Action on the UI thread.</summary><param name="action"></param><param name="argument"></param>
		public override void InvokeAction(System.Action<TPayload> action, TPayload argument)
		{
            // If we don't have a dispatcher, the UI framework probably isn't
            // running, but the caller wants us to marshal to the UI thread.
            // In this case, we are hopefully running in the UI thread ourselves
            // so we can just dispatch the result.

            if (dispatcher == null || dispatcher.Thread == System.Threading.Thread.CurrentThread)
            {
                // On the dispatcher's own thread, or with no dispatcher, the action runs
                // synchronously inside Publish. Any exception it throws therefore reaches the
                // publisher.
                action(argument);
            }
            else
            {
                // Elsewhere, the call is queued and Publish returns before the subscriber runs. An
                // exception then surfaces on the UI thread instead.
                dispatcher.BeginInvoke(action, argument);
            }
		}
	}
}
