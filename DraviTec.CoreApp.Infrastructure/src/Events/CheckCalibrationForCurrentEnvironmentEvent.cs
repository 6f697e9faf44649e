using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="CheckCalibrationForCurrentEnvironmentEvent" />
    /// </summary>
    public class CheckCalibrationForCurrentEnvironmentEvent : EventAggregatorEventBase<CheckCalibrationForCurrentEnvironmentEventArgs>
    {
    }
}
