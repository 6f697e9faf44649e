using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// Defines the <see cref="JoystickConnectionChangedEvent" />
    /// </summary>
    public class JoystickConnectionChangedEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
