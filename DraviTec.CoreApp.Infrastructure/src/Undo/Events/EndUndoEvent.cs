using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Undo.Events
{
    /// <summary>
    /// Defines the <see cref="EndUndoEvent" />
    /// </summary>
    public class EndUndoEvent : EventAggregatorEventBase<EndUndoEventArgs>
    {
    }
}
