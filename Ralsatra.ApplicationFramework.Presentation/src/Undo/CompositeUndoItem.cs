using System.Collections.Generic;

namespace Ralsatra.ApplicationFramework.Presentation.Undo
{
    /// <summary>
    /// A single undo item comprising of multiple <see cref="IUndoItem"/> objects.
    /// </summary>
    public class CompositeUndoItem : UndoItem, ICompositeUndoItem
    {
        private readonly string description;
        /// <summary>
        /// A stack, so undo runs in reverse order of addition: items added A, B, C are undone C, B,
        /// A.
        /// </summary>
        private readonly Stack<IUndoItem> undoItems = new Stack<IUndoItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeUndoItem"/> class.
        /// </summary>
        /// <param name="description">The description to use.</param>
        public CompositeUndoItem(string description)
        {
            this.description = description;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> containing all <see cref="IUndoItem"/> in this <see cref="CompositeUndoItem"/>.
        /// </summary>
        /// <remarks>The items will be returned in last-in first-out order.</remarks>
        public IEnumerable<IUndoItem> UndoItems
        {
            get
            {
                return undoItems;
            }
        }

        /// <summary>
        /// Adds a <see cref="IUndoItem"/> instance to the collection.
        /// </summary>
        /// <param name="undoItem">The instance to add.</param>
        public void AddUndoItem(IUndoItem undoItem)
        {
            undoItems.Push(undoItem);
        }

        /// <summary>
        /// Gets a description of the composite undo item.
        /// </summary>
        public override string Description
        {
            get
            {
                return description;
            }
        }

        /// <summary>
        /// Executes the undo operation and returns a new <see cref="IUndoItem"/> containing the redo-operation.
        /// </summary>
        /// <returns>A <see cref="IUndoItem"/> implementation containg the operation required to revert the undo-action.</returns>
        protected override IUndoItem OnUndo()
        {
            // The redo item gets the same description, so menus show the same text for undo and
            // redo.
            var compositeRedoItem = new CompositeUndoItem(Description);

            // Popping empties this item, so it can be undone only once; a second call would return
            // an empty composite.
            while (undoItems.Count > 0)
            {
                // Each redo is pushed as its step is undone, so the redo composite holds A's redo
                // on top and replays A, B, C in original order.
                compositeRedoItem.undoItems.Push(undoItems.Pop().Undo());
            }

            return compositeRedoItem;
        }
    }
}
