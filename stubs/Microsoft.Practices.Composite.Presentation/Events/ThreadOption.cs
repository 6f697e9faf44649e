// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): ThreadOption.
namespace Microsoft.Practices.Composite.Presentation.Events
{
    /// <summary>Where a subscriber is called.</summary>
    public enum ThreadOption
    {
        /// <summary>On the publishing thread, during Publish.</summary>
        PublisherThread,

        /// <summary>Posted to the UI thread (the subscriber's SynchronizationContext).</summary>
        UIThread,

        /// <summary>On a thread-pool thread.</summary>
        BackgroundThread
    }
}
