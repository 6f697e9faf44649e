using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="SavePlateEvent" />
    /// </summary>
    public class SavePlateEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
