using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="CoreEngineStatusCheckEvent" />
    /// </summary>
    public class CoreEngineStatusCheckEvent : EventAggregatorEventBase<CoreEngineStatusCheckEventArgs>
    {
    }
}
