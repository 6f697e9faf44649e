using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="DeactivateRunCheckEvent" />
    /// </summary>
    public class DeactivateRunCheckEvent : EventAggregatorEventBase<DeactivateRunCheckEventArgs>
    {
    }
}
