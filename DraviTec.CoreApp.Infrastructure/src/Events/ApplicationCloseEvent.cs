using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="ApplicationCloseEvent" />
    /// </summary>
    public class ApplicationCloseEvent : EventAggregatorEventBase<ApplicationCloseEventArgs>
    {
    }
}
