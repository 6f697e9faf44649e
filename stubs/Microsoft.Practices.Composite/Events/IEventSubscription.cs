// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IEventSubscription.
using System;

namespace Microsoft.Practices.Composite.Events
{
    /// <summary>A subscription to an event.</summary>
    public interface IEventSubscription
    {
        SubscriptionToken SubscriptionToken { get; set; }

        /// <summary>The delegate to run on publish, or null when the subscriber is gone.</summary>
        Action<object[]> GetExecutionStrategy();
    }
}
