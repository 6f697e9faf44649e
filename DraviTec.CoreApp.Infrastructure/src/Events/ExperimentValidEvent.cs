using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="ExperimentValidEvent" />
    /// </summary>
    public class ExperimentValidEvent : EventAggregatorEventBase<ExperimentValidEventArgs>
    {
    }
}
