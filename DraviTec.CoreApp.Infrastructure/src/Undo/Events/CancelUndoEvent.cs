using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Undo.Events
{
    /// <summary>
    /// Defines the <see cref="CancelUndoEvent" />
    /// </summary>
    public class CancelUndoEvent : EventAggregatorEventBase<CancelUndoEventArgs>
    {
    }
}
