using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="SaveRunDetailsEvent" />
    /// </summary>
    public class SaveRunDetailsEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
