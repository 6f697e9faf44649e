using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="ExclusiveDisplayEvent" />
    /// </summary>
    public class ExclusiveDisplayEvent : EventAggregatorEventBase<ExclusiveDisplayEventArgs>
    {
    }
}
