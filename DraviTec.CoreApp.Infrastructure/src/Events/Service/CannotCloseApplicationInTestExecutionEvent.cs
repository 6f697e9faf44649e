using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// Defines the <see cref="CannotCloseApplicationInTestExecutionEvent" />
    /// </summary>
    public class CannotCloseApplicationInTestExecutionEvent : EventAggregatorEventBase<CannotCloseApplicationInTestExecutionEventArgs>
    {
    }
}
