/*
 * Tests EventAggregatorEventBase<T>, an event type that logs subscriptions, publishes, duplicate
 * subscriptions and unsubscriptions, and can route delivery through a dispatcher. TextSubscriber
 * records each payload with the id of the thread that handled it, and its OnProgress handler does
 * nothing, so it only exists to be subscribed. Each test installs its own recording logger and
 * inline dispatcher through Locator and a fresh aggregator. It then asserts on delivered payloads,
 * exact log texts and the number of dispatcher hand-offs, including that progress events are not
 * logged on publish.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Xunit;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Tests
{
    public class TextEvent : EventAggregatorEventBase<string>
    {
    }

    public class TextProgressEvent : AsyncServiceProgressEvent<AsyncServiceProgressArgs>
    {
    }

    internal class TextSubscriber
    {
        public readonly List<string> Received = new List<string>();
        public readonly List<int> Threads = new List<int>();

        public void OnText(string text)
        {
            Received.Add(text);
            Threads.Add(Thread.CurrentThread.ManagedThreadId);
        }

        public void OnProgress(AsyncServiceProgressArgs args)
        {
        }
    }

    public class EventAggregatorEventBaseTests
    {
        /// <summary>
        /// Builds the exact expected text from the subscriber's full type name and the event class
        /// name.
        /// </summary>
        private static string SubscribedText(object subscriber, string eventName)
        {
            return "Event handler " + subscriber.GetType().FullName + " has been subscribed to event " + eventName + ".";
        }

        [Fact]
        public void PublishedPayloadReachesTheSubscriberAndSubscribeAndPublishAreLogged()
        {
            var logger = new RecordingLogger();
            Locator.Use(new InlineDispatcher(), logger);
            var subscriber = new TextSubscriber();
            var textEvent = new EventAggregator().GetEvent<TextEvent>();

            textEvent.Subscribe(subscriber.OnText);
            textEvent.Publish("hello");

            Assert.Equal(new[] { "hello" }, subscriber.Received);
            // Subscribing is logged at Info level in the UseCase category with exactly this text.
            Assert.Contains(logger.Entries, e => e.Item1 == RalsatraLogLevel.Info && e.Item2 == RalsatraLogCategory.UseCase && e.Item3 == SubscribedText(subscriber, "TextEvent"));
            Assert.Contains(logger.Entries, e => e.Item1 == RalsatraLogLevel.Info && e.Item3 == "Triggering event TextEvent.");
        }

        [Fact]
        public void FilterDuplicateAndTokenUnsubscribeFollowTheirRules()
        {
            var logger = new RecordingLogger();
            Locator.Use(new InlineDispatcher(), logger);
            var subscriber = new TextSubscriber();
            var textEvent = new EventAggregator().GetEvent<TextEvent>();

            // Delivers on the publisher's thread, keeps the handler alive, and filters out the
            // payload "skip". The token is kept for the unsubscribe below.
            var token = textEvent.Subscribe(subscriber.OnText, ThreadOption.PublisherThread, true, text => text != "skip");
            textEvent.Publish("skip");
            textEvent.Publish("keep");
            Assert.Equal(new[] { "keep" }, subscriber.Received);

            // A second subscription of the same handler is logged as a duplicate and still added.
            textEvent.Subscribe(subscriber.OnText, true);
            Assert.Contains(logger.Entries, e => e.Item3 == "Event handler " + typeof(TextSubscriber).FullName + " has already subscribed to event TextEvent.");
            textEvent.Publish("twice");
            // Both subscriptions receive the payload, so it arrives twice.
            Assert.Equal(2, subscriber.Received.Count(text => text == "twice"));

            // Removes only the subscription behind the token, so the second one still delivers
            // exactly once.
            textEvent.Unsubscribe(token);
            Assert.Contains(logger.Entries, e => e.Item3 == "Event handler " + typeof(TextSubscriber).FullName + " has been unsubscribed from event TextEvent.");
            textEvent.Publish("once");
            Assert.Equal(1, subscriber.Received.Count(text => text == "once"));
        }

        [Fact]
        public void PublishingOffTheDispatcherThreadGoesThroughTheDispatcherAndProgressIsNotLogged()
        {
            var logger = new RecordingLogger();
            var dispatcher = new InlineDispatcher();
            Locator.Use(dispatcher, logger);
            var subscriber = new TextSubscriber();
            var aggregator = new EventAggregator();
            aggregator.GetEvent<TextEvent>().Subscribe(subscriber.OnText, true);
            aggregator.GetEvent<TextProgressEvent>().Subscribe(subscriber.OnProgress, true);

            // Waiting on the task ensures the publish has been handed off before the assertions
            // run.
            Task.Run(() => aggregator.GetEvent<TextEvent>().Publish("from worker")).Wait();
            // Published on the test thread; progress events are not logged on publish.
            aggregator.GetEvent<TextProgressEvent>().Publish(new AsyncServiceProgressArgs(10, new ServiceHandle()));

            Assert.Equal(new[] { "from worker" }, subscriber.Received);
            // The publish log line and the delivery are both handed to the dispatcher.
            Assert.Equal(2, dispatcher.BeginInvokeCalls);
            Assert.DoesNotContain(logger.Entries, e => e.Item3 == "Triggering event TextProgressEvent.");
            // Subscribing to a progress event is still logged, even though publishing it is not.
            Assert.Contains(logger.Entries, e => e.Item3 == SubscribedText(subscriber, "TextProgressEvent"));
        }
    }
}
