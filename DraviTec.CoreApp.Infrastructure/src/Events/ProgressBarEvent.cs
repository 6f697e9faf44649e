using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="ProgressBarEvent" />
    /// </summary>
    public class ProgressBarEvent : EventAggregatorEventBase<ProgressBarEventArguments>
    {
    }
}
