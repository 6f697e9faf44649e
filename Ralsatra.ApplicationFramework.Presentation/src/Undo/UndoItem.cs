namespace Ralsatra.ApplicationFramework.Presentation.Undo
{
    /// <summary>
    /// A single undo item based on an action.
    /// </summary>
    public abstract class UndoItem : IUndoItem
    {
        /// <summary>
        /// Gets a <see cref="string"/> value containing a description for the undo item.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Executes the undo operation and returns a new <see cref="IUndoItem"/> containing the redo-operation.
        /// </summary>
        /// <returns>A <see cref="IUndoItem"/> implementation containg the operation required to revert the undo-action.</returns>
        protected abstract IUndoItem OnUndo();

        /// <summary>
        /// Initializes a new instance of the <see cref="UndoItem"/> class.
        /// </summary>
        protected UndoItem()
        {
        }

        /// <summary>
        /// Undoes the action.
        /// </summary>
        /// <returns>
        /// The undo action taken by the item. The item that is returned from this method can be used with the undo manager for redo.
        /// This enables the application to redo actions.
        /// </returns>
        public IUndoItem Undo()
        {
            // Undo is the only way OnUndo is reached, and the item it returns is what the manager
            // pushes onto the opposite stack, so an override must never return null.
            return this.OnUndo();
        }
    }
}
