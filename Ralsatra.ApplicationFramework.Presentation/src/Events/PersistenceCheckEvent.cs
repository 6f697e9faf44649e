using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace Ralsatra.ApplicationFramework.Presentation.Events
{
    /// <summary>
    /// Is published when an applcation shutdown is about to happen and it shall be checked whether persistence related data in dialogs have been saved yet.
    /// This event is used by the application to check if its necessary to save the data or discard the data before shutdown.
    /// </summary>
    public class PersistenceCheckEvent : EventAggregatorEventBase<PersistenceCheckEventArgs>
    { }
}
