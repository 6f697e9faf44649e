using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="DeactivateLabwareManagerEvent" />
    /// </summary>
    public class DeactivateLabwareManagerEvent : EventAggregatorEventBase<DeactivateLabwareManagerEventArguments>
    {
    }
}
