using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// Defines the <see cref="SystemCheckTestResultEvent" />
    /// </summary>
    public class SystemCheckTestResultEvent : EventAggregatorEventBase<SystemCheckTestResultEventArgs>
    {
    }
}
