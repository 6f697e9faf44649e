// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): CompositePresentationEvent<TPayload>.
using System;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Composite.Events;

namespace Microsoft.Practices.Composite.Presentation.Events
{
    /// <summary>
    /// An event with a payload. Subscribers are held weakly unless asked otherwise, may filter the
    /// payload, and are called on the thread their <see cref="ThreadOption"/> names.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread, false, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, false, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, null);
        }

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            IDelegateReference actionReference = new DelegateReference(action, keepSubscriberReferenceAlive);
            IDelegateReference filterReference = filter != null
                ? new DelegateReference(filter, keepSubscriberReferenceAlive)
                : new DelegateReference(new Predicate<TPayload>(delegate { return true; }), true);

            EventSubscription<TPayload> subscription;
            switch (threadOption)
            {
                // Prism 2 runs UIThread subscribers through the application's dispatcher, while
                // this stub uses the subscribing thread's synchronization context.
                case ThreadOption.UIThread:
                    // The UI thread is the one that subscribes; with no synchronization context
                    // there (no UI running), the subscriber is called on the publishing thread.
                    subscription = new SynchronizationContextEventSubscription<TPayload>(actionReference, filterReference, SynchronizationContext.Current);
                    break;
                case ThreadOption.BackgroundThread:
                    subscription = new BackgroundEventSubscription<TPayload>(actionReference, filterReference);
                    break;
                default:
                    subscription = new EventSubscription<TPayload>(actionReference, filterReference);
                    break;
            }

            return InternalSubscribe(subscription);
        }

        public virtual void Publish(TPayload payload)
        {
            InternalPublish(payload);
        }

        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (Subscriptions)
            {
                IEventSubscription subscription = Subscriptions.OfType<EventSubscription<TPayload>>().FirstOrDefault(s => s.Action == subscriber);
                if (subscription != null)
                {
                    Subscriptions.Remove(subscription);
                }
            }
        }

        public virtual bool Contains(Action<TPayload> subscriber)
        {
            lock (Subscriptions)
            {
                return Subscriptions.OfType<EventSubscription<TPayload>>().Any(s => s.Action == subscriber);
            }
        }
    }
}
