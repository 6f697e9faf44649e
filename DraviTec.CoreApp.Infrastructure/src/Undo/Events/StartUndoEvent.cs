using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Undo.Events
{
    /// <summary>
    /// Defines the <see cref="StartUndoEvent" />
    /// </summary>
    public class StartUndoEvent : EventAggregatorEventBase<StartUndoEventArgs>
    {
    }
}
