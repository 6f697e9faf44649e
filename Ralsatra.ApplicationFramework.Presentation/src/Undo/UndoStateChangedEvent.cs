using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace Ralsatra.ApplicationFramework.Presentation.Undo
{
    /// <summary>
    /// Represents a publishing of the <see cref="IUndoManager"/> state change.
    /// </summary>
    public class UndoStateChangedEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
