using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace Ralsatra.ApplicationFramework.Presentation.Events
{
    /// <summary>
    /// When the application is about be closed for termination, it raises this event to confirm 
    /// if termination is proceeding. If the event args object returns IsCanceled == true, the application 
    /// must cancel termination.
    /// </summary>
    public class PreviewApplicationShutdownEvent : EventAggregatorEventBase<PreviewApplicationShutdownEventArgs>
    {
    }
}
