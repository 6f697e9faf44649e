using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// Defines the <see cref="TroubleshootingTestEvent" />
    /// </summary>
    public class TroubleshootingTestEvent : EventAggregatorEventBase<TroubleshootingTestEventArgs>
    {
    }
}
