using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using CommonServiceLocator;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using System;
using System.Linq;
using System.Threading;
using Properties=Ralsatra.ApplicationFramework.Foundation.Composite.Resources.LogMessages.MessageKeys;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Events
{
	/// <summary>
	/// Provides an asynchronous communication mechanism between components by publishing and subscribing with
	/// a Microsoft Composite Event Aggregator.
	/// </summary>
	/// <remarks>
	/// This class will use the ILoggerFacade to log subscription, duplicate subscription and publication at the level defined
	/// by the derived type.
	/// </remarks>
	/// <typeparam name="TPayload">The type of message that will be communicated to subscribers.</typeparam>
	public class EventAggregatorEventBase<TPayload> : CompositePresentationEvent<TPayload>
	{
		private IDispatcher uiDispatcher;
		private IRalsatraLoggerFacade logger;

		/// <summary>
		/// Gets the UI dispatcher to use when dispatching events.
		/// </summary>
		private IDispatcher UIDispatcher
		{
			get
			{
				// The dispatcher is resolved lazily and cached once found. While no locator is set
				// it stays null, and subscriptions made then are created with a null dispatcher.
				if (uiDispatcher == null && ServiceLocator.Current != null)
				{
					uiDispatcher = ServiceLocator.Current.GetInstance<IDispatcher>();
				}

				return uiDispatcher;
			}
		}

		private IRalsatraLoggerFacade Logger
		{
			get
			{
				// The logger is resolved lazily in the same way, so an event created before the
				// container is configured can still log later.
				if (logger == null && ServiceLocator.Current != null)
				{
					logger = ServiceLocator.Current.GetInstance<IRalsatraLoggerFacade>();
				}
				return logger;
			}
		}

		/// <summary>
		/// Subscribes a delegate to an event that will be published on the thread specified.
		/// </summary>
		/// <param name="action">Action to invoke when the event is published.</param>
		/// <param name="threadOption">Specifies on which thread to receive the delegate callback.</param>
		/// <param name="keepSubscriberReferenceAlive">When <see langword="true" />, stores a reference to the
		/// subscriber which will prevent the subscriber from being garbage collected until it is unsubscribed.</param>
		/// <param name="filter">Filter to evaluate the event's argument and decide whether the subscriber
		/// should be invoked.</param>
		/// <returns>A <see cref="SubscriptionToken" /> used to unsubscribe from the event.</returns>
		public override SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
		{
			IDelegateReference actionReference = new DelegateReference(action, keepSubscriberReferenceAlive);
			IDelegateReference filterReference;
			if (filter != null)
			{
				filterReference = new DelegateReference(filter, keepSubscriberReferenceAlive);
			}
			else
			{
				// With no filter, an always-true predicate is used. It is held strongly, because
				// nothing else references this anonymous delegate and a weak reference could let
				// it be collected.
				filterReference = new DelegateReference(new Predicate<TPayload>(delegate { return true; }), true);
			}

			// action.Target is null for a static method, so the declaring type is logged instead.
			if (Logger != null && LogLevelForSubscription != RalsatraLogLevel.None)
			{
				RalsatraMessage msg = new RalsatraMessage(Properties.EventAggregatorEventBase_Subscribe_LogMsg,  
					(action.Target != null ? action.Target.GetType() : action.Method.DeclaringType).FullName, GetType().Name);
                Logger.Log(LogLevelForSubscription, RalsatraLogCategory.UseCase, msg);
			}
			// The duplicate check runs regardless of LogLevelForSubscription, so the duplicate is
			// logged even when that level is None. The subscription is still added, and the action
			// will be invoked twice.
			if (Logger != null && Contains(action))
			{
				RalsatraMessage msg = new RalsatraMessage(Properties.EventAggregatorEventBase_DuplicateSubscribe_LogMsg,  
					(action.Target != null ? action.Target.GetType() : action.Method.DeclaringType).FullName, GetType().Name);
                Logger.Log(LogLevelForSubscription, RalsatraLogCategory.UseCase, msg);
			}
				
			// Every subscription is marshalled through the UI dispatcher. The threadOption
			// argument is not consulted.
			EventSubscription<TPayload> subscription = new RalsatraDispatcherEventSubscription<TPayload>(actionReference, filterReference, UIDispatcher);
			return InternalSubscribe(subscription);
		}

		/// <summary>
		/// Unsubscribe the delegate from the event.
		/// </summary>
		/// <param name="subscriber">Delegate to unsubscribe.</param>
		public override void Unsubscribe(Action<TPayload> subscriber)
		{
			if (Logger != null && LogLevelForSubscription != RalsatraLogLevel.None)
			{
				RalsatraMessage msg = new RalsatraMessage(Properties.EventAggregatorEventBase_Unsubscribe_LogMsg,  
					(subscriber.Target != null ? subscriber.Target.GetType() : subscriber.Method.DeclaringType).FullName, GetType().Name);
				Logger.Log(LogLevelForSubscription, RalsatraLogCategory.UseCase, msg);
			}
			base.Unsubscribe(subscriber);
		}

		/// <summary>
		/// Unsubscribe a subscriber associated with a token from this <see cref="EventAggregatorEventBase{TPayload}"/>.
		/// </summary>
		/// <param name="token">Token returned by <see cref="EventAggregatorEventBase{TPayload}.Subscribe(System.Action{TPayload},Microsoft.Practices.Composite.Presentation.Events.ThreadOption,bool,System.Predicate{TPayload})"/></param>
		/// <value>The <see cref="EventAggregatorEventBase{TPayload}"/>.</value>
		public override void Unsubscribe(SubscriptionToken token)
		{
			if (LogLevelForSubscription != RalsatraLogLevel.None)
			{
				// The name lookup happens before base.Unsubscribe removes the subscription. After
				// removal it could no longer be found.
				string name = GetSubscriberName(token);

				if (Logger != null)
				{
					RalsatraMessage msg = new RalsatraMessage(Properties.EventAggregatorEventBase_Unsubscribe_LogMsg, 
						name, GetType().Name);
                    Logger.Log(LogLevelForSubscription, RalsatraLogCategory.UseCase, msg);
				}
			}
			base.Unsubscribe(token);
		}

		private string GetSubscriberName(SubscriptionToken token)
		{
			string name = string.Empty;
			// The lookup takes the same lock on Subscriptions that the base event uses, so it
			// never reads the list while it is being changed.
			lock (Subscriptions)
			{
				IEventSubscription subscriptionFound = Subscriptions.FirstOrDefault(evt => evt.SubscriptionToken == token);
				// An unknown token leaves the name empty. The unsubscribe is still logged and
				// passed on.
				if (subscriptionFound != null)
				{
					// The cast assumes every stored subscription derives from
					// EventSubscription<TPayload>, which holds for all subscriptions created by
					// Subscribe above.
					Action<TPayload> action = ((EventSubscription<TPayload>)subscriptionFound).Action;
					name = (action.Target != null ? action.Target.GetType() : action.Method.DeclaringType).FullName;
				}
			}
			return name;
		}

		/// <summary>
		/// Publish a message to the event.
		/// </summary>
		/// <param name="payload">Payload for the event.</param>
		public override void Publish(TPayload payload)
		{
			if (LogLevelForPublication != RalsatraLogLevel.None)
			{
				// Off the UI thread, the log entry is queued to the UI thread. It may then be
				// written after subscribers have already run.
				if (UIDispatcher == null || UIDispatcher.Thread == Thread.CurrentThread)
				{
					LogPublish();
				}
				else
				{
					UIDispatcher.BeginInvoke(new Action(LogPublish));
				}
			}

			base.Publish(payload);
		}

		private void LogPublish()
		{
			if (Logger != null)
			{
				RalsatraMessage msg = new RalsatraMessage(Properties.EventAggregatorEventBase_Publish_LogMsg, GetType().Name);
                Logger.Log(LogLevelForPublication, RalsatraLogCategory.UseCase, msg);
			}
		}

		/// <summary>
		/// Gets the log level for subscription and duplicate subscription information.
		/// </summary>
		/// <value>The log level for subscription.</value>
		protected virtual RalsatraLogLevel LogLevelForSubscription
		{
			// Returning None from an override turns off subscribe and unsubscribe logging, but not
			// duplicate logging.
			get { return RalsatraLogLevel.Info; }
		}

		/// <summary>
		/// Gets the log level for publication information.
		/// </summary>
		/// <value>The log level for publication.</value>
		protected virtual RalsatraLogLevel LogLevelForPublication
		{
			get { return RalsatraLogLevel.Info; }
		}
	}
}
