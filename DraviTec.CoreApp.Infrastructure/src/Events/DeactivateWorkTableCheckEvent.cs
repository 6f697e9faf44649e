using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="DeactivateWorkTableCheckEvent" />
    /// </summary>
    public class DeactivateWorkTableCheckEvent : EventAggregatorEventBase<DeactivateWorkTableCheckEventArgs>
    {
    }
}
