using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="RunValidationErrorEvent" />
    /// </summary>
    public class RunValidationErrorEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
