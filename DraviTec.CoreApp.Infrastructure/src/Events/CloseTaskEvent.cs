using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="CloseTaskEvent" />
    /// </summary>
    public class CloseTaskEvent : EventAggregatorEventBase<CloseTaskEventArgs>
    {
    }
}
