using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Calibration
{
    /// <summary>
    /// Defines the <see cref="MoveToTipRackViewModelEvent" />
    /// </summary>
    public class MoveToTipRackViewModelEvent : EventAggregatorEventBase<MoveToTipRackViewModelEventArgs>
    {
    }
}
