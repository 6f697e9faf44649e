// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IEventAggregator.
namespace Microsoft.Practices.Composite.Events
{
    /// <summary>Hands out one instance of each event type.</summary>
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase;
    }
}
